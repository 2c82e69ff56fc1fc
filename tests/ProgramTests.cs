/*
 * Runs the built DirPicker program end to end in a fresh temporary home and checks its console
 * message and the Desktop/names.txt it writes. NewHome builds the folders, and Run starts the
 * program with HOME pointed there, feeds two folder paths and an empty line, and returns what it
 * printed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Xunit;
namespace DirPicker.Tests
{
    public class ProgramTests
    {
        // A new HOME with Desktop/, folder a holding z.txt, x.txt, y.txt and folder b holding y.txt
        static string NewHome()
        {
            string home = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(home, "Desktop"));
            Directory.CreateDirectory(Path.Combine(home, "a"));
            Directory.CreateDirectory(Path.Combine(home, "b"));
            foreach (string name in new[] { "a/z.txt", "a/x.txt", "a/y.txt", "b/y.txt" })
                File.WriteAllText(Path.Combine(home, name), "");
            return home;
        }

        // Console.ReadKey needs a terminal, so the program runs under script's pseudo-terminal
        static string Run(string home, string firstDir, string secondDir)
        {
            string dll = Path.Combine(AppContext.BaseDirectory, "DirPicker.dll");
            // The util-linux script options -q, -e and -c run the command quietly and return its
            // exit code, and /dev/null discards the typescript file.
            var start = new ProcessStartInfo("script", new[] { "-qec", $"dotnet \"{dll}\"", "/dev/null" })
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            start.Environment["HOME"] = home;
            using Process process = Process.Start(start);
            process.StandardInput.Write($"{Path.Combine(home, firstDir)}\n{Path.Combine(home, secondDir)}\n\n");
            process.StandardInput.Close();
            // Reading starts before waiting, so a full output pipe cannot block the child from
            // exiting.
            Task<string> output = process.StandardOutput.ReadToEndAsync();
            Assert.True(process.WaitForExit(60000), "DirPicker did not exit");
            return output.Result;
        }

        [Fact]
        public void WritesNamesOnlyInTheFolderWithMoreFiles()
        {
            string home = NewHome();
            string output = Run(home, "a", "b");
            Assert.Contains("Done, names.txt is already on your desktop", output);
            // Folder a has 3 files and b has 1, so a is listed without the shared y.txt, leaving
            // x.txt and z.txt numbered in name order.
            Assert.Equal(new[] { "1. x.txt", "2. z.txt" }, File.ReadAllLines(Path.Combine(home, "Desktop", "names.txt")));
        }

        [Fact]
        public void SecondRunAppendsItsOwnListWhenTheSecondFolderHoldsMore()
        {
            string home = NewHome();
            Run(home, "a", "b");
            Run(home, "b", "a");
            // With the order swapped, a still holds more, so the same two lines are appended after
            // the first run's.
            Assert.Equal(new[] { "1. x.txt", "2. z.txt", "1. x.txt", "2. z.txt" },
                File.ReadAllLines(Path.Combine(home, "Desktop", "names.txt")));
        }
    }
}
