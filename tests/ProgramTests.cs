/*
 * Tests the timer program end to end by launching its built dll through dotnet and checking what
 * it prints and how long it runs. Every test goes through Run, which passes space-separated
 * arguments and returns the standard output text and the elapsed time. The tests cover the help
 * text, a timed wait with stamped lines, the silent -h mode in either argument order, and inputs
 * whose output must equal the help text.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace wstimer.Tests
{
    public class ProgramTests
    {
        // Runs the built wstimer.dll as its users do and returns what it printed and how long it took.
        static (string output, long milliseconds) Run(string args)
        {
            var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "wstimer.dll"));
            foreach (var arg in args.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                start.ArgumentList.Add(arg);
            // The clock starts before launch, so the time includes process startup and can only be
            // checked as a lower bound.
            var clock = Stopwatch.StartNew();
            using var process = Process.Start(start);
            // Output is read asynchronously before waiting, so a child blocked on a full pipe
            // cannot deadlock the wait.
            var read = process.StandardOutput.ReadToEndAsync();
            // After ten seconds a hung process tree is killed; the read then ends with whatever
            // was printed.
            if (!process.WaitForExit(10000))
                process.Kill(true);
            string output = read.Result;
            return (output, clock.ElapsedMilliseconds);
        }

        [Fact]
        public void HelpPrintsUsage()
        {
            string output = Run("-?").output;
            Assert.StartsWith("Usage :", output);
            Assert.Contains("wstimer -t:<time> [-h]", output);
        }

        [Fact]
        public void WaitPrintsTwoLinesStampedWith24HourClock()
        {
            // Sampling the hour on both sides lets a run that crosses an hour pass, for example 9
            // before and 10 after.
            int hourBefore = DateTime.Now.Hour;
            var (output, milliseconds) = Run("-t:300");
            int hourAfter = DateTime.Now.Hour;

            string[] lines = output.TrimEnd().Split('\n');
            Assert.Equal(2, lines.Length);
            string[] expected = { "Success: description:'timer started for 300 milliseconds'.", "Success: description:'timer stopped'." };
            for (int i = 0; i < 2; i++)
            {
                // Carriage returns are trimmed for Windows line endings, and one or two hour
                // digits are allowed.
                Match match = Regex.Match(lines[i].TrimEnd('\r'), @"^\[(\d{1,2}):\d\d:\d\d\] (.*)$");
                Assert.True(match.Success, lines[i]);
                int hour = int.Parse(match.Groups[1].Value);
                Assert.True(hour == hourBefore || hour == hourAfter, $"stamp hour {hour}, clock {hourBefore}..{hourAfter}");
                Assert.Equal(expected[i], match.Groups[2].Value);
            }
            Assert.True(milliseconds >= 300, $"{milliseconds} ms");
        }

        [Theory]
        [InlineData("-t:300 -h")]
        [InlineData("-h -t:300")]
        public void HideWaitsSilently(string args)
        {
            var (output, milliseconds) = Run(args);
            Assert.Equal("", output);
            Assert.True(milliseconds >= 300, $"{milliseconds} ms");
        }

        [Fact]
        public void UnacceptedInputShowsHelp()
        {
            string help = Run("-?").output;
            // An empty string yields no arguments because empty entries are removed.
            foreach (string args in new[] { "", "-t:abc", "-t", "-h", "-t:100 -x", "-t:-1" })
                Assert.Equal(help, Run(args).output);
        }
    }
}
