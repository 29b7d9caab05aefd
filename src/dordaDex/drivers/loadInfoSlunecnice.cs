/*
 * Reads a program's download count from its page on one site: after the first "eno:</th>", it
 * takes the text between the next "<td>" and "&nbsp;".
 */
using System;
using System.Net;

namespace dordaDex.drivers
{
    class loadInfoSlunecnice
    {
        public static void LoadWebInfo(programInfo inf)
        {
            string[] firstWord = { "eno:</th>" };
            string[] secondWord = { "<td>" };
            string[] thirdWord = { "&nbsp;" };

            try
            {
                string html = new WebClient().DownloadString(inf.ProgramAdress);
                int startpos = html.IndexOf(firstWord[0]);
                startpos = html.IndexOf(secondWord[0],startpos);
                // E.g. "eno:</th><td>4096&nbsp;" gives "4096"; the search for the end starts at
                // the <td>.
                string countStr = html.Substring(startpos + secondWord[0].Length, html.IndexOf(thirdWord[0], startpos) - startpos - secondWord[0].Length);
                inf.DownloadedCount = int.Parse(countStr);
            }
            catch
            {
                // Any exception sets stateError without touching DownloadedCount.
                inf.Status = programInfo.programInfoState.stateError;
            }
        }

    }
}
