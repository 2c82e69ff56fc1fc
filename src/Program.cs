/*
 * Asks for two directory paths, collects the names of the files directly inside each, and appends
 * to names.txt on the desktop a numbered list of the names that are in the directory with more
 * files but not in the other. Everything runs in order inside Main; when both directories hold the
 * same number of files, the first directory is the one listed.
 */
using System;
using System.IO;
using System.Linq;
namespace DirPicker
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine(new String('-',40));
            Console.WriteLine("Script will help you, when you have a lot of files in two directories " +
                "\nAnd you do not know which files is in both or it is only in one direcotry ");
            Console.WriteLine(new String('-', 40));
            Console.ForegroundColor = ConsoleColor.Green;
            Console.WriteLine("Paste first path to directory");
            string firstDir = Console.ReadLine();
            Console.WriteLine("Paste second path to directory");
            string secondDir = Console.ReadLine();
            Console.ResetColor();
            //Creating an array with all files in directory
            string[] firstPath = Directory.GetFiles(firstDir);
            // Only top-level files are returned, as full paths; an empty or nonexistent path
            // throws here, before the text file is touched.
            string[] secondPath = Directory.GetFiles(secondDir);
            //sorting alphabetically 
            Array.Sort(firstPath);
            Array.Sort(secondPath);
            //Path to desktop where is TXT which will be created
            string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            // File.AppendText later creates this file if it is absent and otherwise adds to its
            // end, so repeated runs stack lists.
            string txtName = "names.txt";
            //final path with name of txt file
            string txtPath = Path.Combine(desktopPath, txtName);
            //Help array
            string[] firstNames = new string[firstPath.Length];
            string[] secondNames = new string[secondPath.Length];
            int counter = 0;
            int counter2 = 0;
            //Clipping names of files out of full path
            foreach (string x in firstPath)
            {   
                // Strips the folder part, so C:\a\x.txt becomes x.txt and can match x.txt from the
                // other directory.
                firstNames[counter] = Path.GetFileName(x);
                counter += 1;
            }
            foreach (string x in secondPath)
            {   
                secondNames[counter2] = Path.GetFileName(x);
                counter2 += 1;
            }
            Array.Sort(firstNames);
            Array.Sort(secondNames);
            // Determining which array is longer and subtracting them
            if (firstNames.Length >= secondNames.Length)
            {
                // Except compares names case-sensitively and keeps this array's sorted order;
                // first {a.txt,b.txt,c.txt} minus second {b.txt} writes "1. a.txt" and "2. c.txt".
                string[] onlyInFirst = firstNames.Except(secondNames).ToArray();
                for (int i = 0; i < onlyInFirst.Length; i++)
                {
                    // The file is reopened and closed for each name.
                    using (StreamWriter sw = File.AppendText(txtPath))
                    {
                        sw.WriteLine($"{i + 1}. " + onlyInFirst[i]);
                    }
                }
            }
            else
            {
                // Names present only in the first directory are not listed in this branch.
                string[] onlyInSecond = secondNames.Except(firstNames).ToArray();
                for (int i = 0; i < onlyInSecond.Length; i++)
                {
                    using (StreamWriter sw = File.AppendText(txtPath))
                    {
                        sw.WriteLine($"{i + 1}. " + onlyInSecond[i]);
                    }
                }
            }
            Console.WriteLine(new String('-', 40));
            Console.WriteLine("Done, names.txt is already on your desktop");
            Console.WriteLine("Press any key to exit");
            Console.ReadKey();
        }
    }
}
