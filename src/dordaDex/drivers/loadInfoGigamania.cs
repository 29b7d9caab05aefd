/*
 * Downloads the program's page, parses the cell after the "Počet stažení:" header into
 * DownloadedCount, and sets stateError if any step throws.
 */
using System;
using System.Net;

namespace dordaDex.drivers
{
    class loadInfoGigamania
    {
        public static void LoadWebInfo(programInfo inf)
        {
            string str;
            WebClient client = new WebClient();
            try
            {
                str = client.DownloadString(inf.ProgramAdress);
                int position = str.IndexOf("<th>Počet stažení:</th>");
                position = str.IndexOf("<td>", position);
                // Adding 4 skips "<td>", and the length runs to the next "</td>", so
                // "<td>1520</td>" yields 1520.
                inf.DownloadedCount = int.Parse(str.Substring(position + 4, str.IndexOf("</td>", position) - position - 4));
            }
            catch { inf.Status = programInfo.programInfoState.stateError; }
        }
    }
}
