/*
 * Drives the main form end to end. Each test fills the named text boxes, picks an algorithm radio
 * button, invokes a button's protected click handler through reflection, and reads the report the
 * run writes to c:\temp\test_out.txt. Input is written to c:\temp\test_in.txt, so every run needs
 * that folder. Parallel runs are turned off because the tests share these fixed files, Console.Out
 * and, in one test, the PATH variable. AssertPatterns checks each expected line and the total
 * pattern count, so an expected list must name every reported pattern.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PartialPeriodic.Tests
{
    public class FormPRATests
    {
        /// <summary>
        /// Sixteen events at pattern length 4 form four segments, and braces group items into one
        /// event set.
        /// </summary>
        const string EventSets = "{1,2}\n3\n5\n7\n{1,2}\n3\n6\n8\n1\n3\n5\n9\n{1,4}\n2\n5\n7\n";

        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// OnClick is protected, so reflection is used to reach it. An exception thrown in the
        /// handler therefore arrives wrapped in a TargetInvocationException.
        /// </summary>
        static void Click(Form form, string button)
        {
            typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Find<Button>(form, button), new object[] { EventArgs.Empty });
        }

        static string Execute(FormPRA form, string algorithm, string input, string minSupport)
        {
            File.WriteAllText("c:\\temp\\test_in.txt", input);
            Find<TextBox>(form, "textPatLen").Text = "4";
            Find<TextBox>(form, "textMinConf").Text = minSupport;
            Find<ComboBox>(form, "cbxInputFN").Text = "test_in.txt";
            Find<TextBox>(form, "txtOutFN").Text = "test_out.txt";
            Find<RadioButton>(form, algorithm).Checked = true;
            // Console.Out is saved and put back after the click, so later tests keep writing to
            // the original writer.
            TextWriter stdout = Console.Out;
            try
            {
                Click(form, "button1");
            }
            finally
            {
                Console.SetOut(stdout);
            }
            return File.ReadAllText("c:\\temp\\test_out.txt");
        }

        static string Execute(string algorithm, string input, string minSupport)
        {
            using (FormPRA form = new FormPRA())
            {
                return Execute(form, algorithm, input, minSupport);
            }
        }

        /// <summary>
        /// Each expected pattern has the form "text count". Its support is count*100/segments in
        /// integer division, so 3 of 4 gives 75 and 3 of 5 gives 60.
        /// </summary>
        static void AssertPatterns(string report, string[] patterns, string format, int segments = 4)
        {
            foreach (string pattern in patterns)
            {
                string[] parts = pattern.Split(' ');
                Assert.Contains(string.Format(format, parts[0], parts[1], int.Parse(parts[1]) * 100 / segments), report);
            }
            Assert.Contains("The total patterns: " + patterns.Length + Environment.NewLine, report);
        }

        static readonly string[] EventSetPatterns =
        {
            "'1','2'*** 2", "'1''3'** 3", "'1'*'5'* 3", "'1'**'7' 2", "'2''3'** 2", "*'3''5'* 2", "**'5''7' 2"
        };

        [Fact]
        public void PraFindsThePatternsOfEventSets()
        {
            string report = Execute("rbPRA", EventSets, "30");

            Assert.Contains("F-1 Count: 5", report);
            Assert.Contains("Algorithm is : PRA - Event Sets", report);
            AssertPatterns(report, EventSetPatterns, "{0} , count: {1}.00, Support ={2}%");
            Assert.DoesNotContain("'2'**'7'", report);        // count 1 is below 30% of 4 segments

            // A trailing blank line must not change the result. Item 1000 is too wide for the item
            // key, so the constructor's FormatException arrives inside the reflection wrapper.
            AssertPatterns(Execute("rbPRA", EventSets + "\n", "30"), EventSetPatterns, "{0} , count: {1}.00, Support ={2}%");
            Exception error = Assert.Throws<TargetInvocationException>(() => Execute("rbPRA", "100\n3\n5\n7\n1000\n3\n5\n7\n", "30"));
            Assert.IsType<FormatException>(error.InnerException);
        }

        [Fact]
        public void PpaFindsThePatternsOfEvents()
        {
            string report = Execute("rbPreifx", EventSets, "30");

            Assert.Contains("Algorithm is : PPA - Events", report);
            AssertPatterns(report, EventSetPatterns, "{0} , count: {1}.00, Support ={2}%");
        }

        [Fact]
        public void PfpaFindsThePatternsOfTheConditionalTrees()
        {
            // PFPA lists the pair at position 1 as '2','1'. It also reports three longer patterns,
            // for ten in total against PRA's seven.
            string report = Execute("rbFP", EventSets, "30");

            Assert.Contains("F-1 Count: 5", report);
            Assert.Contains("Algorithm is : PFPA", report);
            AssertPatterns(report, new[]
            {
                "'2','1'*** 2", "'1''3'** 3", "'1'*'5'* 3", "'1'**'7' 2", "'2''3'** 2", "*'3''5'* 2", "**'5''7' 2",
                "'1','2''3'** 2", "'1''3''5'* 2", "'1'*'5''7' 2"
            }, "{0} , count: {1}.00, Support ={2}%");

            // conditional trees nested in conditional trees
            AssertPatterns(Execute("rbFP", "5\n6\n7\n8\n9\n2\n10\n2\n3\n4\n11\n{2,3}\n3\n{2,4}\n12\n3\n", "30"),
                new[] { "'3''4'** 2", "'3'**'3' 2", "*'4'*'3' 2", "'3''4'*'3' 2" }, "{0} , count: {1}.00, Support ={2}%");
        }

        [Fact]
        public void ExitClosesTheWindow()
        {
            FormPRA form = new FormPRA();
            form.Show();

            Click(form, "button2");

            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void CheckResultOpensTheReportInNotepad()
        {
            string bin = Path.Combine(Path.GetTempPath(), "notepad-" + Guid.NewGuid());
            string opened = Path.Combine(bin, "opened");
            Directory.CreateDirectory(bin);
            // The notepad.exe script writes its first argument under a temporary name and then
            // renames the file, so the poll below never reads a half-written file.
            File.WriteAllText(Path.Combine(bin, "notepad.exe"), "#!/bin/sh\nprintf %s \"$1\" > '" + opened + ".new' && mv '" + opened + ".new' '" + opened + "'\n");
            // chmod makes the script runnable. It is found before any other notepad because its
            // folder is put at the front of PATH.
            Process.Start("chmod", "+x " + Path.Combine(bin, "notepad.exe")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + path);
            try
            {
                using (FormPRA form = new FormPRA())
                {
                    Execute(form, "rbPRA", EventSets, "30");
                    Click(form, "btnResult");

                    // Polls for up to 100 × 100 ms, ten seconds in all, because the opened program
                    // runs on its own.
                    for (int wait = 0; wait < 100 && !File.Exists(opened); wait++)
                    {
                        Thread.Sleep(100);
                    }
                    Assert.Equal("c:\\temp\\test_out.txt", File.ReadAllText(opened));
                    Assert.Equal("", Find<Label>(form, "lblStatus").Text);
                }
            }
            finally
            {
                // PATH is restored and the folder removed even when an assertion fails.
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(bin, true);
            }
        }

        [Fact]
        public void MsaCountsEachPatternFromTheHitsOfItsSuperpatterns()
        {
            // Twenty events at length 4 give five segments, which is why AssertPatterns gets 5.
            // For example, '1&0'*'5&2'* occurs in four of them, which is 80%.
            string input = "1\n3\n5\n7\n1\n3\n5\n8\n1\n3\n5\n7\n2\n3\n6\n7\n1\n4\n5\n7\n";
            using (FormPRA form = new FormPRA())
            {
                string first = Execute(form, "rbMaxSub", input, "30");
                // The second run reuses the same form with a trailing blank line, and it must
                // report the same not-linked ancestors line as the first.
                string report = Execute(form, "rbMaxSub", input + "\n", "30");

                Assert.Contains("CMax for period length 4 is: '1&0''3&1''5&2''7&3'", report);
                AssertPatterns(report, new[]
                {
                    "'1&0''3&1''5&2''7&3' 2", "*'3&1''5&2''7&3' 2", "**'5&2''7&3' 3", "*'3&1'*'7&3' 3", "*'3&1''5&2'* 3",
                    "'1&0'*'5&2''7&3' 3", "'1&0'**'7&3' 3", "'1&0'*'5&2'* 4", "'1&0''3&1'*'7&3' 2", "'1&0''3&1'** 3",
                    "'1&0''3&1''5&2'* 3"
                }, "{0}, count: {1}, support: {2}%" + Environment.NewLine, 5);
                string notLinked = "Number of not-linked ancestors set: ";
                Assert.Equal(Regex.Match(first, notLinked + ".*").Value, Regex.Match(report, notLinked + ".*").Value);

                // the last item of an event set is counted, and the frequent items of one set keep one position
                Assert.Contains("'2&0''3&1'**, count: 2,", Execute(form, "rbMaxSub", "2\n3\n5\n7\n{9,2}\n3\n6\n8\n1\n4\n5\n7\n", "50"));
                report = Execute(form, "rbMaxSub", EventSets, "30");
                Assert.Contains("{'1&0''2&0'}'3&1'**, count: 2,", report);
                Assert.Contains("'1&0'*'5&2'*, count: 3,", report);
            }
        }

        [Fact]
        public void MsaStopsWhenNoItemIsFrequent()
        {
            // A 200% minimum support is above any possible count, so no item is frequent.
            string report = Execute("rbMaxSub", EventSets, "200");

            Assert.Contains("F-1 Count: 0", report);
            Assert.Contains("No CMax found and stop now.......", report);
        }
    }
}
