/*
 * Runs Program.Main as the command line would. Each test swaps in a StringWriter for the console
 * stream Main writes to, and restores the original in a finally block so later output is
 * unaffected even if Main throws.
 */
using System;
using System.IO;
using Xunit;

namespace MileVio.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void MainPrintsOneInsertStatementPerRecord()
        {
            string strFile = IpmFile.WriteSample();
            StringWriter swOut = new StringWriter();
            TextWriter twConsole = Console.Out;
            Console.SetOut(swOut);
            int iExit;
            try
            {
                // Passes seven arguments: the sample file, file number 1, header size 0, channel
                // MDS, event code 9, e-commerce indicator S, and a log folder beside the file.
                iExit = Program.Main(new[] { strFile, "1", "0", "MDS", "9", "S", Path.Combine(Path.GetDirectoryName(strFile), "logs") });
            }
            finally
            {
                Console.SetOut(twConsole);
            }

            string[] arrLines = swOut.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(0, iExit);
            Assert.Equal(5, arrLines.Length);
            Assert.All(arrLines, l => Assert.StartsWith("INSERT INTO CHANNELS_TRAN_MDS_TEMP(", l));
            // The first statement is the header, so index 2 is the second presentment.
            Assert.Equal("5412345678905678", IpmFile.Columns(arrLines[2])["CARD_NUMBER"]);
        }

        [Fact]
        public void MainWithTooFewArgumentsPrintsTheUsage()
        {
            StringWriter swError = new StringWriter();
            TextWriter twConsole = Console.Error;
            Console.SetError(swError);
            int iExit;
            try
            {
                // Two arguments are below the seven required, so Main returns 1 before opening any
                // file, and sample.ipm need not exist.
                iExit = Program.Main(new[] { "sample.ipm", "1" });
            }
            finally
            {
                Console.SetError(twConsole);
            }

            Assert.Equal(1, iExit);
            Assert.StartsWith("Usage: MileVio.exe <IPM file>", swError.ToString());
        }
    }
}
