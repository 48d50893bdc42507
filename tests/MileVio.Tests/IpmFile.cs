/*
 * Builds IPM test files in the layout the loader reads. Each record is a 4-byte big-endian length,
 * an EBCDIC message type, two binary bitmaps and the EBCDIC field data, and the records are cut
 * into 1014-byte blocks. Sample puts Record, Presentment and Blocked together into the five-record
 * file that most tests load. The other helpers name unique temporary folders, read back the
 * loader's log files and split a printed insert statement into its column values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace MileVio.Tests
{
    /// <summary>
    /// Writes the IPM files that the tests load, and reads back what the loader wrote
    /// </summary>
    internal static class IpmFile
    {
        /// <summary>
        /// Code page 037 EBCDIC, used for the message type and the field data but not for the
        /// bitmaps or the length.
        /// </summary>
        static readonly Encoding EBCDIC = Encoding.GetEncoding("IBM037");

        /// <summary>
        /// Adds a two-digit length prefix: LL of a 16-digit card number gives 16 followed by the
        /// number.
        /// </summary>
        public static string LL(string strValue)
        {
            return strValue.Length.ToString("D2") + strValue;
        }

        /// <summary>
        /// Adds a three-digit length prefix, as used for field 48.
        /// </summary>
        public static string LLL(string strValue)
        {
            return strValue.Length.ToString("D3") + strValue;
        }

        /// <summary>
        /// One record: 4-byte big-endian length, MTI in EBCDIC, both bitmaps in binary, the fields in EBCDIC
        /// </summary>
        public static byte[] Record(string strMti, params (int iDataElementNo, string strValue)[] arrFields)
        {
            // Holds the primary and secondary bitmaps, eight bytes each. 0x80 in the first byte is
            // bit 1, which marks the secondary bitmap as present.
            byte[] arrBitmaps = new byte[16];
            arrBitmaps[0] = 0x80;
            StringBuilder sbData = new StringBuilder();
            // Fields are written in data element order, so the data follows bitmap order whatever
            // order the caller gave.
            foreach (var field in arrFields.OrderBy(f => f.iDataElementNo))
            {
                // Field n sets the bit (n-1)%8 places from the left of byte (n-1)/8. For example,
                // field 71 sets 0x02 in byte 8, the first byte of the secondary bitmap.
                arrBitmaps[(field.iDataElementNo - 1) / 8] |= (byte)(0x80 >> ((field.iDataElementNo - 1) % 8));
                sbData.Append(field.strValue);
            }
            byte[] arrBody = EBCDIC.GetBytes(strMti).Concat(arrBitmaps).Concat(EBCDIC.GetBytes(sbData.ToString())).ToArray();
            // The length counts the message type, the bitmaps and the data, but not the four
            // length bytes themselves.
            int iLen = arrBody.Length;
            return new byte[] { (byte)(iLen >> 24), (byte)(iLen >> 16), (byte)(iLen >> 8), (byte)iLen }.Concat(arrBody).ToArray();
        }

        /// <summary>
        /// The records and a zero length, cut into 1014-byte blocks of 1012 data bytes and two 0x40 pad bytes
        /// </summary>
        public static byte[] Blocked(params byte[][] arrRecords)
        {
            // Four zero bytes after the last record read as a record of length zero.
            byte[] arrData = arrRecords.SelectMany(r => r).Concat(new byte[4]).ToArray();
            List<byte> listBlocked = new List<byte>();
            for (int i = 0; i < arrData.Length; i += 1012)
            {
                listBlocked.AddRange(arrData.Skip(i).Take(1012));
                // Pads with 0x40 up to the next multiple of 1014. A full 1012-byte chunk gets two
                // pad bytes, and a final chunk of 300 bytes gets 714.
                while (listBlocked.Count % 1014 != 0)
                {
                    listBlocked.Add(0x40);
                }
            }
            return listBlocked.ToArray();
        }

        public static byte[] Presentment(string strPan, string strAmount, string strPosEntryMode, string strPds, string strRrn, string strMsgNumber)
        {
            // Builds a 1240 record with fixed values in every field except the card number,
            // amount, POS entry mode, the extra PDS text appended to field 48, the retrieval
            // reference number and the field 71 message number.
            return Record("1240", (2, LL(strPan)), (3, "000000"), (4, strAmount), (5, "000000003292"), (12, "261209143015"),
                (22, strPosEntryMode), (24, "200"), (26, "5411"), (31, LL("05412345678901234567890")), (33, LL("002202")),
                (37, strRrn), (38, "A1B2C3"), (40, "101"), (41, "TERM0001"), (42, "MERCHANT0000001"),
                (43, LL("CORNER SHOP\\12 NILE STREET, GARDEN CITY, NEXT TO THE OLD IRON BRIDGE\\CAIRO\\11511     EGY")), (48, LLL("0023003POI0158010MCC1234567" + strPds)),
                (49, "818"), (50, "840"), (71, strMsgNumber));
        }

        /// <summary>
        /// A 1644 header, three 1240 presentments (the second e-commerce, the third a reversal) and a 1644 trailer
        /// </summary>
        public static byte[] Sample()
        {
            string strFileId = "0105025" + "0022612090000000123400001";
            // The header and trailer start field 48 with the same text, and the trailer appends
            // more after it.
            return Blocked(
                Record("1644", (24, "697"), (48, LLL(strFileId)), (71, "00000001")),
                Presentment("5412345678901234", "000000012345", "B10101654140", "", "000123456789", "00000002"),
                Presentment("5412345678905678", "000000050000", "B10101S54140", "", "000123450001", "00000003"),
                Presentment("5412345678909012", "000000001000", "B10101654140", "0025007R261209", "000123450002", "00000004"),
                Record("1644", (24, "695"), (48, LLL(strFileId + "03010160000000000063345030600800000005")), (71, "00000005")));
        }

        /// <summary>
        /// The columns of an insert statement with their values
        /// </summary>
        public static Dictionary<string, string> Columns(string strInsert)
        {
            // Expects the form INSERT INTO table(names) VALUES (values).
            int iValues = strInsert.IndexOf(" VALUES (");
            // The first parenthesis opens the column list. The character just before " VALUES ("
            // closes it and is left out.
            int iNames = strInsert.IndexOf('(') + 1;
            string[] arrNames = strInsert.Substring(iNames, iValues - iNames - 1).Split(',').Select(s => s.Trim()).ToArray();
            // Each value is either a single-quoted string, where two quotes stand for one and ''
            // is empty, or a bare word token such as an unquoted number.
            string[] arrValues = Regex.Matches(strInsert.Substring(iValues + 9), @"'((?:[^']|'')*)'|(\w+)").Cast<Match>()
                .Select(m => m.Groups[1].Success ? m.Groups[1].Value.Replace("''", "'") : m.Groups[2].Value).ToArray();
            // Fails the calling test when the names and values do not pair up.
            Assert.Equal(arrNames.Length, arrValues.Length);
            return Enumerable.Range(0, arrNames.Length).ToDictionary(i => arrNames[i], i => arrValues[i]);
        }

        /// <summary>
        /// Writes the sample file into a new folder and returns its path
        /// </summary>
        public static string WriteSample()
        {
            string strFolder = TempFolder();
            Directory.CreateDirectory(strFolder);
            string strFile = Path.Combine(strFolder, "sample.ipm");
            File.WriteAllBytes(strFile, Sample());
            return strFile;
        }

        public static string TempFolder()
        {
            // A new GUID on each call keeps tests apart. The folder is only named here, not
            // created.
            return Path.Combine(Path.GetTempPath(), "MileVio.Tests", Guid.NewGuid().ToString("N"));
        }

        public static string ReadLog(string strLogLocation)
        {
            // Joins every IPM_*.log file in the folder, so a run that crosses midnight into a
            // second day's file is still read in full.
            return string.Concat(Directory.GetFiles(strLogLocation, "IPM_*.log").Select(File.ReadAllText));
        }
    }
}
