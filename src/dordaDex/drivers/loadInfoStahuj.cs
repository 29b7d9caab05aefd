/*
 * Downloads the program's page and parses the number after the "Staženo:" label into its download
 * count, marking the entry errored on any failure.
 */
using System;
using System.Net;

namespace dordaDex.drivers
{
    class loadInfoStahuj
    {
        public static void LoadWebInfo(programInfo inf)
        {
            string[] firstWord = { "Staženo:" };
            string[] endWord = { "<" };

            try
            {
                string html = new WebClient().DownloadString(inf.ProgramAdress);
                // The count is the text between the "Staženo:" label and the next tag.
                int startpos = html.IndexOf(firstWord[0]);
                // For "<p>Staženo: 12</p>" the label starts at 3, so the count starts at 11 with
                // length 14-3-8=3, giving " 12", which int.Parse accepts.
                string countStr = html.Substring(startpos + firstWord[0].Length, html.IndexOf(endWord[0], startpos) - startpos - firstWord[0].Length);
                inf.DownloadedCount = int.Parse(countStr);
            }
            catch
            {
                inf.Status = programInfo.programInfoState.stateError;
            }
        }

    }
}
