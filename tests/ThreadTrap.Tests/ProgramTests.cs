/*
 * Runs the ThreadTrap console programs as child processes and checks the lines they print. Run
 * launches each program, collects its output and asserts a clean exit, and each test then checks
 * how many lines there are and what form they take.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace ThreadTrap.Tests
{
    public class ProgramTests
    {
        // Starts the built program as the user does, closes its standard input so that
        // Console.ReadLine returns, and gives back the lines it printed.
        private static string[] Run(string dll)
        {
            var info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, dll))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            using (var process = Process.Start(info))
            {
                process.StandardInput.Close();
                // Output is read to the end before waiting for exit, so the child cannot stall on
                // a full output pipe while the test waits.
                string output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(60000), dll + " did not exit");
                Assert.Equal(0, process.ExitCode);
                // Splitting on '\n' and trimming '\r' accepts both line-ending styles, and
                // dropping empty entries keeps a trailing newline from counting as a line.
                return output.Split('\n', StringSplitOptions.RemoveEmptyEntries)
                             .Select(line => line.TrimEnd('\r')).ToArray();
            }
        }

        [Fact]
        public void ThreadTrap1PrintsTenLinesPerThreadThenItsFinishedLine()
        {
            string[] lines = Run("ThreadTrap1.dll");

            // 22 is ten name lines per thread for two threads, plus one Finished line for each.
            Assert.Equal(22, lines.Length);
            foreach (string name in new[] { "T1", "T2" })
            {
                string line = "Thread Name " + name;
                Assert.Equal(10, lines.Count(l => l == line));
                Assert.Single(lines, l => l == name + " Finished");
                // Only each thread's own order is checked, so the two threads may interleave their
                // lines.
                Assert.True(Array.IndexOf(lines, name + " Finished") > Array.LastIndexOf(lines, line));
            }
        }

        [Fact]
        public void ThreadTrap3SendsFourInvoicesFromTheSharedCustomer()
        {
            string[] lines = Run("ThreadTrap3.dll");

            Assert.Equal(4, lines.Length);
            foreach (string line in lines)
            {
                // Each line is matched on its own, so repeated invoice numbers or customers would
                // still pass.
                Assert.Matches("^Send invoice [1-4], to Customer (fred|sam|john|ted)$", line);
            }
        }
    }
}
