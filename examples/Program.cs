using System;
using System.IO;
using alroTor.Tridy;

namespace example
{
    class program
    {
        /// <summary>
        /// example FILE: prints the file's size and opens it.
        /// </summary>
        static void Main(string[] args)
        {
            if (File.Exists(args[0])) Console.WriteLine(functions.sizeToString(new FileInfo(args[0]).Length));
            functions.executeFile(args[0]);
        }
    }
}
