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
                // The fragment runs from "download_info" up to the next "<", i.e. the text of that
                // element.
                string fwin = html.Substring(startpos, endpos - startpos);
                startpos = fwin.IndexOf(">");
                // The count lies after the tag's ">" and before the "x" that follows the number.
                string downStr = fwin.Substring(startpos+1, fwin.IndexOf("x",startpos)-startpos-1);                
                inf.DownloadedCount = int.Parse(downStr);
            }
            catch
            {
                inf.Status = programInfo.programInfoState.stateError;
            }
        }

    }
}
