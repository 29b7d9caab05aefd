/*
 * Static helpers: one formats a byte count as KB or MB text, the other starts a file as a new
 * process and shows any failure in a message box instead of throwing.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
namespace alroTor.Tridy
{
    public class functions
    {
        /// <summary>
        /// Konvertuje velikost souboru v Bytech na text.
        /// </summary>
        /// <param name="size">Velikost v bytech.</param>
        /// <returns></returns>
        public static string sizeToString(long size)
        {
            double dsize = size;
            // Below 1048576 bytes the result is in KB, e.g. 1536 bytes gives 1.5 KB.
            if (size < (1024 * 1024))
            {
                dsize = dsize / 1024;
                return dsize.ToString("#,##0.# KB");
            }
            //1024*1024=1048576
            {
                // Otherwise the result is in MB, e.g. 3145728 bytes gives 3 MB.
                dsize = dsize / 1024 / 1024;
                return dsize.ToString("#,##0.# MB");
            }
        }


        /// <summary>
        /// Spustí soubor.
        /// </summary>
        /// <param name="fileName">Jméno souboru.</param>
        public static void executeFile(string fileName)
        {
            try
            {
                Process p = new Process();
                p.StartInfo = new ProcessStartInfo(fileName);
                p.Start();
            }
            catch (Exception e)
            {
                // The error is only shown, so callers cannot tell that the start failed.
                MessageBox.Show("Chyba při spouštění: " + e.Message);
            }
        }

    }
}
