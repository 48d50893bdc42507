/*
 * Tests IPMLoader both end to end and one piece at a time. The cases cover loading the blocked
 * sample file into insert statements, failing on a malformed record or a missing file, removing
 * block pad bytes, EBCDIC to ASCII conversion, reading fields by bitmap, and building a single
 * insert statement. Each test uses its own temporary folder from IpmFile. Several tests read the
 * log files back through IpmFile.ReadLog to check what the loader wrote.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace MileVio.Tests
{
    public class IPMLoaderTests
    {
        /// <summary>
        /// These columns are compared in this order against each expected row. FILE_NUMBER is
        /// checked on its own because it has the same value in every row.
        /// </summary>
        static readonly string[] arrColumns = { "MSG_TYPE", "CARD_NUMBER", "TRAN_AMOUNT", "SETTL_AMOUNT", "TRAN_DATE", "TRAN_TIME", "TRAN_SOURCE", "RRN", "TRACE_ID", "PRODUCT", "RE_CODE", "FINANCIAL_FLAG", "MSG_RESAON_CODE" };

        [Fact]
        public void ParseFileEbcdicTurnsEachRecordIntoAnInsertStatement()
        {
            // The sample holds a 1644 header, three 1240 presentments and a 1644 trailer, so five
            // statements are expected in file order.
            string strFile = IpmFile.WriteSample();
            string strLogLocation = Path.Combine(Path.GetDirectoryName(strFile), "logs");

            // The arguments are file number 7, header size 0, channel MDS, event code 5 and
            // e-commerce indicators S and T.
            string[] arrInsert = new IPMLoader(strLogLocation).ParseFileEbcdic(strFile, "7", 0, "MDS", "5", "S,T");

            // Amounts are the 12-digit field read as hundredths: 000000012345 gives 123.45 and
            // 000000050000 gives 500. The RRN loses its leading zeros. The second presentment,
            // whose POS entry mode holds S, differs from the first in PRODUCT and RE_CODE. The
            // third, which carries PDS 0025, differs in FINANCIAL_FLAG. The header and trailer
            // leave the card columns empty.
            string[][] arrExpected =
            {
                new[] { "1644", "", "", "", "", "", "", "", "", "2", "5", "2", "697" },
                new[] { "1240", "5412345678901234", "123.45", "32.92", "261209", "143015", "541234", "123456789", "456789", "2", "9", "1", "200" },
                new[] { "1240", "5412345678905678", "500", "32.92", "261209", "143015", "541234", "123450001", "450001", "3", "46", "1", "200" },
                new[] { "1240", "5412345678909012", "10", "32.92", "261209", "143015", "541234", "123450002", "450002", "2", "9", "0", "200" },
                new[] { "1644", "", "", "", "", "", "", "", "", "2", "9", "2", "695" },
            };
            Assert.Equal(arrExpected.Length, arrInsert.Length);
            for (int i = 0; i < arrInsert.Length; i++)
            {
                var dictColumns = IpmFile.Columns(arrInsert[i]);
                Assert.Equal(arrExpected[i], arrColumns.Select(c => dictColumns[c]).ToArray());
                Assert.Equal("7", dictColumns["FILE_NUMBER"]);
            }
            string strLog = IpmFile.ReadLog(strLogLocation);
            // Five "Data Read is" log lines are expected, one for each record, and each names the
            // file.
            Assert.Equal(5, strLog.Split('\n').Count(l => l.Contains("Data Read is : <" + strFile)));
            // The card number must show in the log only as its last four digits behind asterisks.
            Assert.Contains(">1240 ************1234 123456789", strLog);
            Assert.DoesNotContain("5412345678901234", strLog);
        }

        [Fact]
        public void ParseFileEbcdicOfAMalformedRecordOrAMissingFileLogsAndRaisesTheError()
        {
            string strLogLocation = IpmFile.TempFolder();
            IPMLoader loaderObj = new IPMLoader(strLogLocation);
            string strFile = Path.Combine(strLogLocation, "malformed.ipm");
            // A valid presentment, followed by a 1240 record whose field 2 length prefix is X1,
            // which is not a number.
            File.WriteAllBytes(strFile, IpmFile.Blocked(
                IpmFile.Presentment("5412345678901234", "000000012345", "B10101654140", "", "000123456789", "00000002"),
                IpmFile.Record("1240", (2, "X1"))));

            Assert.Throws<FormatException>(() => loaderObj.ParseFileEbcdic(strFile, "7", 0, "MDS", "9", "S"));
            // A path that does not exist must also fail, and the ReadFile error must be logged.
            Assert.ThrowsAny<Exception>(() => loaderObj.ParseFileEbcdic(Path.Combine(strLogLocation, "none.ipm"), "7", 0, "MDS", "9", "S"));
            string strLog = IpmFile.ReadLog(strLogLocation);
            Assert.Contains("The ParseMsg failed with Exception", strLog);
            Assert.Contains("Error : Function ReadFile Excecption is :", strLog);
            // Two rejection lines are expected across the two failed loads.
            Assert.Equal(2, strLog.Split('\n').Count(l => l.Contains("The record was rejected due to Exception")));
        }

        [Fact]
        public void ReadersTakeOutThePadBytesOfTheirKind()
        {
            // The byte values 0 to 255 repeat. The 2030 data bytes are split into 1012, 1012 and
            // 6, around one pair of 0x00 pad bytes and one pair of 0x40 pad bytes, which makes a
            // 2034-byte file.
            byte[] arrData = Enumerable.Range(0, 2030).Select(i => (byte)i).ToArray();
            byte[] arrFile = arrData.Take(1012).Concat(new byte[] { 0x00, 0x00 }).Concat(arrData.Skip(1012).Take(1012))
                .Concat(new byte[] { 0x40, 0x40 }).Concat(arrData.Skip(2024)).ToArray();
            string strFolder = IpmFile.TempFolder();
            Directory.CreateDirectory(strFolder);
            string strFile = Path.Combine(strFolder, "blocked.ipm");
            File.WriteAllBytes(strFile, arrFile);
            IPMLoader loaderObj = new IPMLoader(strFolder);

            byte[] arrOnlySpaces = arrData.Take(1012).Concat(new byte[] { 0x00, 0x00 }).Concat(arrData.Skip(1012)).ToArray();
            // ReadFile returns the bytes unchanged. ReadBlockedFile drops both pad pairs.
            // ReadBlockedFile64 drops only the 0x40 pair and keeps the 0x00 pair.
            Assert.Equal(arrFile, loaderObj.ReadFile(strFile));
            Assert.Equal(arrData, loaderObj.ReadBlockedFile(strFile));
            Assert.Equal(arrOnlySpaces, loaderObj.ReadBlockedFile64(strFile));
        }

        [Fact]
        public void EbcdicConvertsLettersDigitsAndPunctuation()
        {
            // The bytes pair with the characters below by position: 0xC1 is A, 0xF0 is 0, 0x40 is
            // a space, and so on.
            byte[] arrEbcdic = { 0xC1, 0xD1, 0xE9, 0x81, 0xA9, 0xF0, 0xF9, 0x40, 0x4B, 0x6B, 0x60, 0x61, 0x7D, 0x5C, 0x7A };
            string strAscii = "AJZaz09 .,-/'*:";
            IPMLoader loaderObj = new IPMLoader(IpmFile.TempFolder());

            Assert.Equal(strAscii, new string(arrEbcdic.Select(loaderObj.EBCDIC_ASCCII).ToArray()));
            // A zero byte must map to the null character.
            Assert.Equal('\0', loaderObj.EBCDIC_ASCCII(0x00));
            // The static conversion of a whole array must agree with the conversion of one byte at
            // a time.
            Assert.Equal(strAscii, IPMLoader.ConvertEBCDICtoASCII(arrEbcdic));
        }

        [Fact]
        public void ParseMsgBytesReadsFixedVariableAndSecondaryFields()
        {
            string strPds = "0023003POI0025007R261209";
            // The message body after the bitmaps, in EBCDIC: field 2 with its two-digit length,
            // field 3, the bytes expected to read as field 44, field 48 with its three-digit
            // length, and field 71.
            byte[] arrMessage = Encoding.GetEncoding("IBM037").GetBytes(IpmFile.LL("5412345678901234") + "000000" + "0\0\05R1234" + IpmFile.LLL(strPds) + "00000002");
            // The primary bitmap is a string of 64 zeros and ones. Bit 1 is set to mark a
            // secondary bitmap, whose string covers fields 65 to 128.
            string strPrimaryBits = new string(Enumerable.Range(1, 64).Select(i => i == 1 || i == 2 || i == 3 || i == 44 || i == 48 ? '1' : '0').ToArray());
            string strSecondaryBits = new string(Enumerable.Range(65, 64).Select(i => i == 71 ? '1' : '0').ToArray());
            int iAddOffset;

            string[] arrFields = new IPMLoader(IpmFile.TempFolder()).ParseMsgBytes("1240", arrMessage, strPrimaryBits, strSecondaryBits, 0, out iAddOffset);

            Assert.Equal("5412345678901234", arrFields[2]);
            Assert.Equal("000000", arrFields[3]);
            Assert.Equal("R1234", arrFields[44]);
            Assert.Equal(strPds, arrFields[48]);
            Assert.Equal("00000002", arrFields[71]);
            // Index 129 of the result is expected to hold the message type that was passed in.
            Assert.Equal("1240", arrFields[129]);
            // The two bytes X1, placed where the field 2 length should be, must raise
            // FormatException.
            Assert.Throws<FormatException>(() => new IPMLoader(IpmFile.TempFolder()).ParseMsgBytes("1240", Encoding.GetEncoding("IBM037").GetBytes("X1"), strPrimaryBits, strSecondaryBits, 0, out iAddOffset));
        }

        [Fact]
        public void PrepareInsertStatementDoublesQuotesAndRefusesAFileNumberThatIsNotANumber()
        {
            string strLogLocation = IpmFile.TempFolder();
            IPMLoader loaderObj = new IPMLoader(strLogLocation);
            // This local helper varies only the file number. The terminal ID it passes contains an
            // apostrophe.
            string Prepare(string strFileNumber)
            {
                return loaderObj.PrepareInsertStatement(strFileNumber, "1240", "5412345678901234", "000000", "MDS", "9", "10", "10", "2", "261209", "143015",
                    "200", "541234", "002202", "123456789", "A1B2C3", "O'HARA 1", "MERCHANT", "818", "840", "1");
            }

            string strInsert = Prepare("12");
            // The apostrophe is doubled inside the SQL string literal, and Columns turns it back
            // into one.
            Assert.Contains("'O''HARA 1'", strInsert);
            Assert.Equal("O'HARA 1", IpmFile.Columns(strInsert)["TERM_ID"]);
            // A file number that is not a number must raise FormatException and log an
            // InsertRecords error.
            Assert.Throws<FormatException>(() => Prepare("X12"));
            Assert.Contains("Error: Function:  InsertRecords", IpmFile.ReadLog(strLogLocation));
        }
    }
}
