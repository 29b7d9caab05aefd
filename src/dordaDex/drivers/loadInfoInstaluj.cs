/*
 * Reads a program's download count from its page on one site: the digits between "compare=" and
 * the next "&direct".
 */
using System;
using System.Net;

namespace dordaDex.drivers
{
    class loadInfoInstaluj
    {
        public static void LoadWebInfo(programInfo inf)
        {
            string[] firstWord = { "compare=" };
            string[] endWord = {"&direct"};            

            try
            {
                string html = new WebClient().DownloadString(inf.ProgramAdress);
                int compareWordPos = html.IndexOf(firstWord[0]);
                // E.g. "compare=512&direct" yields "512".
                string countStr = html.Substring(compareWordPos + firstWord[0].Length, html.IndexOf(endWord[0], compareWordPos) - compareWordPos - firstWord[0].Length);
                inf.DownloadedCount = int.Parse(countStr);
            }
            catch
            {
                // Any exception from the download, the substring or the parse sets stateError and
                // leaves DownloadedCount unchanged.
                inf.Status = programInfo.programInfoState.stateError;
            }
        }

    }
}
