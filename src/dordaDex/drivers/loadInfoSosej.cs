/*
 * Reads a program's download count from its page on one site: in the text from "download_info" to
 * the next "<", it takes the part after ">" and before "x".
 */
using System;
using System.Net;

namespace dordaDex.drivers
{
    class loadInfoSosej
    {
        public static void LoadWebInfo(programInfo inf)
        {
            string[] firstWord = { "download_info" };
            try
            {
                string html = new WebClient().DownloadString(inf.ProgramAdress);
                int startpos = html.IndexOf(firstWord[0]);
                int endpos = html.IndexOf("<", startpos);
                string fragment = html.Substring(startpos, endpos - startpos);
                startpos = fragment.IndexOf(">");
                // E.g. the fragment download_info">250x gives 250.
                string downStr = fragment.Substring(startpos+1, fragment.IndexOf("x",startpos)-startpos-1);                
                inf.DownloadedCount = int.Parse(downStr);
            }
            catch
            {
                // Any exception sets stateError and leaves the count as it was.
                inf.Status = programInfo.programInfoState.stateError;
            }
        }

    }
}
