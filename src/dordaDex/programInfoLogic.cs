/*
 * Refreshes a program record's download count through a scraping driver chosen by address prefix,
 * and stores the record list as an XML programInfo array. LoadWebInfo keeps the previous count,
 * sets the record to downloading, lets the driver fill DownloadedCount or set an error, then
 * derives IncreasedBy. Both XML methods use the same array root, so a saved list reloads in the
 * same order.
 */
using System;
using dordaDex.drivers;
using System.IO;
using System.Xml.Serialization;

namespace dordaDex
{
    class programInfoLogic
    {
        public enum serverType
        {
            srvUnknown,
            srvGigamania,
            srvStahuj,
            srvSosej,
            srvInstaluj,
            srvSlunecnice
        }

        /// <summary>
        /// Gets the web type.
        /// </summary>
        /// <param name="adress">The adress.</param>
        /// <returns></returns>
        public static serverType GetServerType(string adress)
        {
            if (adress.ToLower().StartsWith("http://gigamania.zive.cz")) return serverType.srvGigamania; else
            if (adress.ToLower().StartsWith("http://www.stahuj.cz")) return serverType.srvStahuj; else
            if (adress.ToLower().StartsWith("http://www.sosej.cz")) return serverType.srvSosej; else
            if (adress.ToLower().StartsWith("http://www.instaluj.cz")) return serverType.srvInstaluj; else
            if (adress.ToLower().StartsWith("http://www.slunecnice.cz")) return serverType.srvSlunecnice; else
                return serverType.srvUnknown;
        }

        /// <summary>
        /// Loads the web info.
        /// </summary>
        /// <param name="inf">The inf.</param>
        public static void LoadWebInfo(programInfo inf)
        {
            // Records with downloading disabled keep their LastChecked and Status untouched.
            if (inf.DownloadEnabled)
            {
                // -1 marks a record that was never checked (LastChecked is still MinValue), so its
                // first load computes no increase.
                int lastCount = -1;
                if (inf.LastChecked != DateTime.MinValue) lastCount = inf.DownloadedCount;
                inf.LastChecked = DateTime.Now;
                // Cleared first, so a failed check keeps no stale increase.
                inf.IncreasedBy = 0;
                // A driver may change this to stateError, and an unmatched address gives
                // stateUnknownDriver; only if it stays does it become stateInformationReceived and
                // the increase get computed, e.g. a previous count of 120 and a new one of 150
                // give 30.
                inf.Status = programInfo.programInfoState.stateDownloading;

                //Exists driver for current adress? Call the driver
                if (GetServerType(inf.ProgramAdress)==serverType.srvGigamania) loadInfoGigamania.LoadWebInfo(inf); else
                    if (GetServerType(inf.ProgramAdress) == serverType.srvStahuj) loadInfoStahuj.LoadWebInfo(inf); else
                    if (GetServerType(inf.ProgramAdress) == serverType.srvSosej) loadInfoSosej.LoadWebInfo(inf); else
                    if (GetServerType(inf.ProgramAdress) == serverType.srvInstaluj) loadInfoInstaluj.LoadWebInfo(inf); else
                    if (GetServerType(inf.ProgramAdress) == serverType.srvSlunecnice) loadInfoSlunecnice.LoadWebInfo(inf); else
                        inf.Status = programInfo.programInfoState.stateUnknownDriver;
                // A driver sets only stateError; one that returns without it has read the count.
                if (inf.Status == programInfo.programInfoState.stateDownloading) inf.Status = programInfo.programInfoState.stateInformationReceived;

                //increase count
                if ((inf.Status == programInfo.programInfoState.stateInformationReceived) ||
                    (inf.Status == programInfo.programInfoState.stateDownloading)) if (lastCount != -1) inf.IncreasedBy = inf.DownloadedCount - lastCount;
            }
        }


        #region éééé|  saving list to XML file  |ééééééééééééééééééééééééé

        public static void SaveToXML(programInfoList list, string fileName)
        {
            programInfo[] pinfArray = list.ToArray();
            XmlSerializer ser = new XmlSerializer(typeof(programInfo[]));

            // This creates or overwrites the file, and the using block closes it even if Serialize
            // throws.
            using (StreamWriter sw = new StreamWriter(fileName))
            {
                ser.Serialize(sw, pinfArray);
            } 
        }
        #endregion

        #region éééé|  loading list from xml file  |ééééééééééééééééééééééé
        
        public static void LoadFromXML(programInfoList list, string fileName)
        {
            // Cleared first, so a missing file leaves an empty list.
            list.Clear();

            if (File.Exists(fileName))
            {
                XmlSerializer ser = new XmlSerializer(typeof(programInfo[]));
                using (StreamReader sr = new StreamReader(fileName))
                {
                    // A malformed file makes Deserialize throw out of this method after the list
                    // has already been cleared.
                    programInfo[] array = (programInfo[])ser.Deserialize(sr);

                    foreach (programInfo info in array)
                    {                    
                        list.Add(info);
                    }
                }
            } 
        }
        #endregion
    }



}
