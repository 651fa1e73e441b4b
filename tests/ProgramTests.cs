/*
 * Runs the program's entry point end to end and checks both its console report and its log file.
 * HOME points at a throwaway directory, console output is captured and input is empty. The Desktop
 * folder must exist before Main runs, and trace listeners must be closed in finally before that
 * directory is deleted.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace TemporalGraphs.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void RunReportsEveryPermutationAndLogsItToTheDesktopFolder()
        {
            var home = Environment.GetEnvironmentVariable("HOME");
            var tempHome = Directory.CreateTempSubdirectory().FullName;
            Directory.CreateDirectory(System.IO.Path.Combine(tempHome, "Desktop"));
            // On Unix-like systems, the Desktop special folder then resolves inside the temp
            // directory, which the StartsWith assertion below confirms.
            Environment.SetEnvironmentVariable("HOME", tempHome);
            var originalOut = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            // An empty reader makes any console read return null at once instead of waiting.
            Console.SetIn(new StringReader(""));

            try
            {
                var main = typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
                main.Invoke(null, new object[] { new string[0] });

                var lines = output.ToString().Split(Environment.NewLine);
                // Six edges labelled 1 to 6 in every order give 6! = 720 permutation headers.
                Assert.Equal(720, lines.Count(line => line.Contains("PERMUTATION")));
                // Pins permutation 1's exact layout: edges 0 to 2 are checked and kept, and edge 3
                // is the first removed.
                Assert.Equal(new[]
                {
                    "===============================",
                    "|       PERMUTATION 1       |",
                    "===============================",
                    "|  Edge 0 (V0, V1) : Label 1  |",
                    "|  Edge 1 (V0, V2) : Label 2  |",
                    "|  Edge 2 (V0, V3) : Label 3  |",
                    "|  Edge 3 (V1, V2) : Label 4  |",
                    "|  Edge 4 (V1, V3) : Label 5  |",
                    "|  Edge 5 (V2, V3) : Label 6  |",
                    "===============================",
                    "|-----------------------------|",
                    "| Checking edge 0:            |",
                    "|-----------------------------|",
                    "| Checking edge 1:            |",
                    "|-----------------------------|",
                    "| Checking edge 2:            |",
                    "|-----------------------------|",
                    "| Checking edge 3:            |",
                    "| Successfully Removed Edge 3 |",
                    "==============================="
                }, lines.Take(20));
                Assert.DoesNotContain(lines, line => line.Contains("Unsuccessfully Removed Edge"));

                var logPath = System.IO.Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "temporal_graphs_log.txt");
                Assert.StartsWith(tempHome, logPath);
                // Shared read-write access lets the file open while a trace listener may still
                // hold it.
                using (var reader = new StreamReader(new FileStream(logPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    var log = reader.ReadToEnd();
                    Assert.Contains("PERMUTATION 720", log);
                    Assert.Equal(720, log.Split(Environment.NewLine).Count(line => line.StartsWith("| Successfully Removed Edge")));
                }
            }
            finally
            {
                // Releases the log file so the recursive delete can succeed, and keeps listeners
                // out of later tests.
                Trace.Close();
                Trace.Listeners.Clear();
                Console.SetOut(originalOut);
                Environment.SetEnvironmentVariable("HOME", home);
                Directory.Delete(tempHome, true);
            }
        }
    }
}
