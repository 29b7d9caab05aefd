using System;

namespace dordaDex
{
    class program
    {
        /// <summary>
        /// dordaDex LIST.xml [NAME ADDRESS]: adds the program if given, checks every program in the
        /// list, prints one line each and saves the list back.
        /// </summary>
        public static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: dordaDex LIST.xml [NAME ADDRESS]");
                return;
            }
            programInfoList list = new programInfoList();
            programInfoLogic.LoadFromXML(list, args[0]);
            if (args.Length > 2)
            {
                programInfo added = new programInfo();
                added.ProgramName = args[1];
                added.ProgramAdress = args[2];
                added.DownloadEnabled = true;
                list.Add(added);
            }
            foreach (programInfo inf in list)
            {
                programInfoLogic.LoadWebInfo(inf);
                Console.WriteLine(inf.ProgramName + "\t" + inf.DownloadedCount + "\t+" + inf.IncreasedBy + "\t" + inf.Status);
            }
            programInfoLogic.SaveToXML(list, args[0]);
        }
    }
}
