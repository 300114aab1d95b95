/*
 * Tests for splitting event lines into periods, counting items by position, and printing patterns.
 * The expected keys pair a two-digit position with a three-digit item: "{1,2}" first in a period
 * gives 01001 and 01002. CaptureConsole lets a test read, or silence, what the code writes to the
 * console.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace PartialPeriodic.Tests
{
    public class CreateEPSDTests
    {
        /// <summary>
        /// Redirects Console.Out for the action and restores it in finally, so a throwing action
        /// still leaves the console as it was.
        /// </summary>
        static string CaptureConsole(Action action)
        {
            TextWriter stdout = Console.Out;
            StringWriter captured = new StringWriter();
            Console.SetOut(captured);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(stdout);
            }
            return captured.ToString();
        }

        [Fact]
        public void SegmentsTheLinesAndKeepsTheFrequentItems()
        {
            string[] lines = { "{1,2}", "3", "5", "7", "{1,2}", "3", "6", "8", "1", "3", "5", "9", "{1,4}", "2", "5", "7" };

            // 16 lines at period 4 give 4 segments, and 30% of 4 is the 1.2 minimum support. Item
            // 1 sits at position 1 in all four segments, so 01001 counts 4.
            CreateEPSD epsd = new CreateEPSD(lines, 4, 30);

            Assert.Equal(4, epsd.getSegno());
            Assert.Equal(1.2, epsd.getMin_Sup(), 10);
            Assert.Equal(new Dictionary<string, double> { { "01001", 4 }, { "01002", 2 }, { "02003", 3 }, { "03005", 3 }, { "04007", 2 } },
                epsd.getDictF1());
            Assert.Equal(2, epsd.getDictSeg()["010022"]);         // the items of an event set share its position
            Assert.Equal(1, epsd.getDictCount()["04008"]);         // counted, but below support
        }

        [Fact]
        public void SkipsBlankLines()
        {
            // Blank lines are skipped, which leaves four items that fill two segments of length 2.
            CreateEPSD epsd = new CreateEPSD(new[] { "1", "2", "", "1", "2", "" }, 2, 50);

            Assert.Equal(2, epsd.getSegno());
            Assert.Equal(2, epsd.getDictCount()["01001"]);
        }

        [Fact]
        public void ReportsANonNumericItemAndThrows()
        {
            string output = CaptureConsole(() => Assert.Throws<FormatException>(() => new CreateEPSD(new[] { "1", "x" }, 2, 50)));

            Assert.StartsWith(" Error about generating segments: System.FormatException", output);
        }

        [Fact]
        public void RefusesAnItemOrPositionWiderThanTheKey()
        {
            CaptureConsole(() =>
            {
                // 1000 needs four item digits, and 100 lines at period 100 need a three-digit
                // position.
                Assert.Throws<FormatException>(() => new CreateEPSD(new[] { "100", "1000" }, 1, 50));
                Assert.Throws<FormatException>(() => new CreateEPSD(Enumerable.Repeat("1", 100).ToArray(), 100, 50));
            });
        }

        [Fact]
        public void CreatePatternPrintsEachPatternWithItsSupport()
        {
            Dictionary<string, int> patterns = new Dictionary<string, int> { { "01001,01002,02003", 2 }, { "03005", 3 } };

            // A count of 2 over 4 segments prints as 50%, and each empty position prints as *.
            string output = CaptureConsole(() => new CreatePattern(4, 1.2, 4, patterns));

            Assert.Equal("'1','2''3'**, Count= 2, Support =50%" + Environment.NewLine
                + "**'5'*, Count= 3, Support =75%" + Environment.NewLine, output);
        }
    }
}
