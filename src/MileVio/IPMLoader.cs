/*
 * Reads a file of length-prefixed records in IBM037 bytes, splits each record's bitmapped data
 * elements into text and turns each record into one SQL INSERT string for CHANNELS_TRAN_MDS_TEMP.
 * ParseFileEbcdic drives the flow. ReadBlockedFile loads the bytes and drops block filler. Then,
 * for each record, the loop reads a 3-byte length, a 4-character message type and two 64-bit
 * bitmaps, passes the data to ParseMsgBytes, maps selected element numbers to columns and calls
 * PrepareInsertStatement. ParseMsgBytes walks the elements in ascending order with a running
 * cursor, reading each one through ConvertBytesToString. That method skips zero bytes and reports
 * how many it skipped, so callers can widen their steps. Errors go to the instance's Logger and
 * are then turned into a null return (file readers) or rethrown (parsing and statement building).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace MileVio
{
    /// <summary>
    /// Holds one Logger for its whole lifetime. The only other instance state is Ebcdic_Field,
    /// written by EBCDIC_ASCCII. The IBM037 conversion helpers, MaskCardNumber and EscapeSql are
    /// static and keep no state.
    /// </summary>
    internal class IPMLoader
    {
        /// <summary>
        /// Static, so every IPMLoader shares this value, and each new instance overwrites the path
        /// set by the one created before it.
        /// </summary>
        public static string strLogLocation;
        /// <summary>
        /// Receives every error message and the per-record trace line. It is only assigned in the
        /// constructor, so every method that logs depends on the instance having been built through
        /// it.
        /// </summary>
        Logger loggerObj;
        /// <summary>
        /// The path is stored in the shared static field before the Logger is built, so this
        /// instance's Logger gets the value just passed in even if another instance stored a
        /// different one earlier. The text "IPM" is passed as the Logger's second argument.
        /// </summary>
        public IPMLoader(string strLogLocationIN)
        {
            strLogLocation = strLogLocationIN;
            this.loggerObj = new Logger(strLogLocation, "IPM");
        }

        /// <summary>
        /// Overwritten by each EBCDIC_ASCCII call, so it holds that method's most recent result. No
        /// other method in the class reads it.
        /// </summary>
        char Ebcdic_Field;

        /// <summary>
        /// Maps one byte through the lookup table built below. The table slot at the byte's index
        /// holds four space-separated two-digit hex values, and only the first pair is parsed, as
        /// base 16, into the returned char. The 256-slot array is created afresh on every call, so
        /// no table state survives between calls.
        /// </summary>
        public char EBCDIC_ASCCII(byte msgtxt)
        {

            // Indexed directly by the input byte. Slots 0x01 through 0xFF are filled below and
            // slot 0x00 is never assigned, so it stays null; that is why a zero byte needs its own
            // branch further down.
            string[] arrCode = new string[256];
            arrCode[0x01] = "01 01 01 01 ";
            arrCode[0x02] = "02 02 02 02 ";
            arrCode[0x03] = "03 03 03 03 ";
            arrCode[0x04] = "9C 9C 9C 9C ";
            arrCode[0x05] = "09 09 09 09 ";
            arrCode[0x06] = "86 86 86 86 ";
            arrCode[0x07] = "7F 7F 7F 7F ";
            arrCode[0x08] = "97 97 97 97 ";
            arrCode[0x09] = "8D 8D 8D 8D ";
            arrCode[0x0a] = "8E 8E 8E 8E ";
            arrCode[0x0b] = "0B 0B 0B 0B ";
            arrCode[0x0c] = "0C 0C 0C 0C ";
            arrCode[0x0d] = "0D 0D 0D 0D ";
            arrCode[0x0e] = "0E 0E 0E 0E ";
            arrCode[0x0f] = "0F 0F 0F 0F ";
            arrCode[0x10] = "10 10 10 10 ";
            arrCode[0x11] = "11 11 11 11 ";
            arrCode[0x12] = "12 12 12 12 ";
            arrCode[0x13] = "13 13 13 13 ";
            arrCode[0x14] = "9D 9D 9D 9D ";
            arrCode[0x15] = "85 85 85 85 ";
            arrCode[0x16] = "08 08 08 08 ";
            arrCode[0x17] = "87 87 87 87 ";
            arrCode[0x18] = "18 18 18 18 ";
            arrCode[0x19] = "19 19 19 19 ";
            arrCode[0x1a] = "92 92 92 92 ";
            arrCode[0x1b] = "8F 8F 8F 8F ";
            arrCode[0x1c] = "1C 1C 1C 1C ";
            arrCode[0x1d] = "1D 1D 1D 1D ";
            arrCode[0x1e] = "1E 1E 1E 1E ";
            arrCode[0x1f] = "1F 1F 1F 1F ";
            arrCode[0x20] = "80 80 80 80 ";
            arrCode[0x21] = "81 81 81 81 ";
            arrCode[0x22] = "82 82 82 82 ";
            arrCode[0x23] = "83 83 83 83 ";
            arrCode[0x24] = "84 84 84 84 ";
            arrCode[0x25] = "0A 0A 0A 0A ";
            arrCode[0x26] = "17 17 17 17 ";
            arrCode[0x27] = "1B 1B 1B 1B ";
            arrCode[0x28] = "88 88 88 88 ";
            arrCode[0x29] = "89 89 89 89 ";
            arrCode[0x2a] = "8A 8A 8A 8A ";
            arrCode[0x2b] = "8B 8B 8B 8B ";
            arrCode[0x2c] = "8C 8C 8C 8C ";
            arrCode[0x2d] = "05 05 05 05 ";
            arrCode[0x2e] = "06 06 06 06 ";
            arrCode[0x2f] = "07 07 07 07 ";
            arrCode[0x30] = "90 90 90 90 ";
            arrCode[0x31] = "91 91 91 91 ";
            arrCode[0x32] = "16 16 16 16 ";
            arrCode[0x33] = "93 93 93 93 ";
            arrCode[0x34] = "94 94 94 94 ";
            arrCode[0x35] = "95 95 95 95 ";
            arrCode[0x36] = "96 96 96 96 ";
            arrCode[0x37] = "04 04 04 04 ";
            arrCode[0x38] = "98 98 98 98 ";
            arrCode[0x39] = "99 99 99 99 ";
            arrCode[0x3a] = "9A 9A 9A 9A ";
            arrCode[0x3b] = "9B 9B 9B 9B ";
            arrCode[0x3c] = "14 14 14 14 ";
            arrCode[0x3d] = "15 15 15 15 ";
            arrCode[0x3e] = "9E 9E 9E 9E ";
            arrCode[0x3f] = "1A 1A 1A 1A ";
            arrCode[0x40] = "20 20 20 20 ";
            arrCode[0x41] = "A0 A0 A0 A0 ";
            arrCode[0x42] = "A1 A1 A1 A1 ";
            arrCode[0x43] = "A2 A2 A2 A2 ";
            arrCode[0x44] = "A3 A3 A3 A3 ";
            arrCode[0x45] = "A4 A4 A4 A4 ";
            arrCode[0x46] = "A5 A5 A5 A5 ";
            arrCode[0x47] = "A6 A6 A6 A6 ";
            arrCode[0x48] = "A7 A7 A7 A7 ";
            arrCode[0x49] = "A8 A8 A8 A8 ";
            arrCode[0x4a] = "5B 5B 5B 5B ";
            arrCode[0x4b] = "2E 2E 2E 2E ";
            arrCode[0x4c] = "3C 3C 3C 3C ";
            arrCode[0x4d] = "28 28 28 28 ";
            arrCode[0x4e] = "2B 2B 2B 2B ";
            arrCode[0x4f] = "21 21 21 21 ";
            arrCode[0x50] = "26 26 26 26 ";
            arrCode[0x51] = "A9 A9 A9 A9 ";
            arrCode[0x52] = "AA AA AA AA ";
            arrCode[0x53] = "AB AB AB AB ";
            arrCode[0x54] = "AC AC AC AC ";
            arrCode[0x55] = "AD AD AD AD ";
            arrCode[0x56] = "AE AE AE AE ";
            arrCode[0x57] = "AF AF AF AF ";
            arrCode[0x58] = "B0 B0 B0 B0 ";
            arrCode[0x59] = "B1 B1 B1 B1 ";
            arrCode[0x5a] = "5D 5D 5D 5D ";
            arrCode[0x5b] = "24 24 24 24 ";
            arrCode[0x5c] = "2A 2A 2A 2A ";
            arrCode[0x5d] = "29 29 29 29 ";
            arrCode[0x5e] = "3B 3B 3B 3B ";
            arrCode[0x5f] = "5E 5E 5E 5E ";
            arrCode[0x60] = "2D 2D 2D 2D ";
            arrCode[0x61] = "2F 2F 2F 2F ";
            arrCode[0x62] = "B2 B2 B2 B2 ";
            arrCode[0x63] = "B3 B3 B3 B3 ";
            arrCode[0x64] = "B4 B4 B4 B4 ";
            arrCode[0x65] = "B5 B5 B5 B5 ";
            arrCode[0x66] = "B6 B6 B6 B6 ";
            arrCode[0x67] = "B7 B7 B7 B7 ";
            arrCode[0x68] = "B8 B8 B8 B8 ";
            arrCode[0x69] = "B9 B9 B9 B9 ";
            arrCode[0x6a] = "7C 7C 7C 7C ";
            arrCode[0x6b] = "2C 2C 2C 2C ";
            arrCode[0x6c] = "25 25 25 25 ";
            arrCode[0x6d] = "5F 5F 5F 5F ";
            arrCode[0x6e] = "3E 3E 3E 3E ";
            arrCode[0x6f] = "3F 3F 3F 3F ";
            arrCode[0x70] = "BA BA BA BA ";
            arrCode[0x71] = "BB BB BB BB ";
            arrCode[0x72] = "BC BC BC BC ";
            arrCode[0x73] = "BD BD BD BD ";
            arrCode[0x74] = "BE BE BE BE ";
            arrCode[0x75] = "BF BF BF BF ";
            arrCode[0x76] = "C0 C0 C0 C0 ";
            arrCode[0x77] = "C1 C1 C1 C1 ";
            arrCode[0x78] = "C2 C2 C2 C2 ";
            arrCode[0x79] = "60 60 60 60 ";
            arrCode[0x7a] = "3A 3A 3A 3A ";
            arrCode[0x7b] = "23 23 23 23 ";
            arrCode[0x7c] = "40 40 40 40 ";
            arrCode[0x7d] = "27 27 27 27 ";
            arrCode[0x7e] = "3D 3D 3D 3D ";
            arrCode[0x7f] = "22 22 22 22 ";
            arrCode[0x80] = "C3 C3 C3 C3 ";
            arrCode[0x81] = "61 61 61 61 ";
            arrCode[0x82] = "62 62 62 62 ";
            arrCode[0x83] = "63 63 63 63 ";
            arrCode[0x84] = "64 64 64 64 ";
            arrCode[0x85] = "65 65 65 65 ";
            arrCode[0x86] = "66 66 66 66 ";
            arrCode[0x87] = "67 67 67 67 ";
            arrCode[0x88] = "68 68 68 68 ";
            arrCode[0x89] = "69 69 69 69 ";
            arrCode[0x8a] = "C4 C4 C4 C4 ";
            arrCode[0x8b] = "C5 C5 C5 C5 ";
            arrCode[0x8c] = "C6 C6 C6 C6 ";
            arrCode[0x8d] = "C7 C7 C7 C7 ";
            arrCode[0x8e] = "C8 C8 C8 C8 ";
            arrCode[0x8f] = "C9 C9 C9 C9 ";
            arrCode[0x90] = "CA CA CA CA ";
            arrCode[0x91] = "6A 6A 6A 6A ";
            arrCode[0x92] = "6B 6B 6B 6B ";
            arrCode[0x93] = "6C 6C 6C 6C ";
            arrCode[0x94] = "6D 6D 6D 6D ";
            arrCode[0x95] = "6E 6E 6E 6E ";
            arrCode[0x96] = "6F 6F 6F 6F ";
            arrCode[0x97] = "70 70 70 70 ";
            arrCode[0x98] = "71 71 71 71 ";
            arrCode[0x99] = "72 72 72 72 ";
            arrCode[0x9a] = "CB CB CB CB ";
            arrCode[0x9b] = "CC CC CC CC ";
            arrCode[0x9c] = "CD CD CD CD ";
            arrCode[0x9d] = "CE CE CE CE ";
            arrCode[0x9e] = "CF CF CF CF ";
            arrCode[0x9f] = "D0 D0 D0 D0 ";
            arrCode[0xa0] = "D1 D1 D1 D1 ";
            arrCode[0xa1] = "7E 7E 7E 7E ";
            arrCode[0xa2] = "73 73 73 73 ";
            arrCode[0xa3] = "74 74 74 74 ";
            arrCode[0xa4] = "75 75 75 75 ";
            arrCode[0xa5] = "76 76 76 76 ";
            arrCode[0xa6] = "77 77 77 77 ";
            arrCode[0xa7] = "78 78 78 78 ";
            arrCode[0xa8] = "79 79 79 79 ";
            arrCode[0xa9] = "7A 7A 7A 7A ";
            arrCode[0xaa] = "D2 D2 D2 D2 ";
            arrCode[0xab] = "D3 D3 D3 D3 ";
            arrCode[0xac] = "D4 D4 D4 D4 ";
            arrCode[0xad] = "D5 D5 D5 D5 ";
            arrCode[0xae] = "D6 D6 D6 D6 ";
            arrCode[0xaf] = "D7 D7 D7 D7 ";
            arrCode[0xb0] = "D8 D8 D8 D8 ";
            arrCode[0xb1] = "D9 D9 D9 D9 ";
            arrCode[0xb2] = "DA DA DA DA ";
            arrCode[0xb3] = "DB DB DB DB ";
            arrCode[0xb4] = "DC DC DC DC ";
            arrCode[0xb5] = "DD DD DD DD ";
            arrCode[0xb6] = "DE DE DE DE ";
            arrCode[0xb7] = "DF DF DF DF ";
            arrCode[0xb8] = "E0 E0 E0 E0 ";
            arrCode[0xb9] = "E1 E1 E1 E1 ";
            arrCode[0xba] = "E2 E2 E2 E2 ";
            arrCode[0xbb] = "E3 E3 E3 E3 ";
            arrCode[0xbc] = "E4 E4 E4 E4 ";
            arrCode[0xbd] = "E5 E5 E5 E5 ";
            arrCode[0xbe] = "E6 E6 E6 E6 ";
            arrCode[0xbf] = "E7 E7 E7 E7 ";
            arrCode[0xc0] = "7B 7B 7B 7B ";
            arrCode[0xc1] = "41 41 41 41 ";
            arrCode[0xc2] = "42 42 42 42 ";
            arrCode[0xc3] = "43 43 43 43 ";
            arrCode[0xc4] = "44 44 44 44 ";
            arrCode[0xc5] = "45 45 45 45 ";
            arrCode[0xc6] = "46 46 46 46 ";
            arrCode[0xc7] = "47 47 47 47 ";
            arrCode[0xc8] = "48 48 48 48 ";
            arrCode[0xc9] = "49 49 49 49 ";
            arrCode[0xca] = "E8 E8 E8 E8 ";
            arrCode[0xcb] = "E9 E9 E9 E9 ";
            arrCode[0xcc] = "EA EA EA EA ";
            arrCode[0xcd] = "EB EB EB EB ";
            arrCode[0xce] = "EC EC EC EC ";
            arrCode[0xcf] = "ED ED ED ED ";
            arrCode[0xd0] = "7D 7D 7D 7D ";
            arrCode[0xd1] = "4A 4A 4A 4A ";
            arrCode[0xd2] = "4B 4B 4B 4B ";
            arrCode[0xd3] = "4C 4C 4C 4C ";
            arrCode[0xd4] = "4D 4D 4D 4D ";
            arrCode[0xd5] = "4E 4E 4E 4E ";
            arrCode[0xd6] = "4F 4F 4F 4F ";
            arrCode[0xd7] = "50 50 50 50 ";
            arrCode[0xd8] = "51 51 51 51 ";
            arrCode[0xd9] = "52 52 52 52 ";
            arrCode[0xda] = "EE EE EE EE ";
            arrCode[0xdb] = "EF EF EF EF ";
            arrCode[0xdc] = "F0 F0 F0 F0 ";
            arrCode[0xdd] = "F1 F1 F1 F1 ";
            arrCode[0xde] = "F2 F2 F2 F2 ";
            arrCode[0xdf] = "F3 F3 F3 F3 ";
            arrCode[0xe0] = "5C 5C 5C 5C ";
            arrCode[0xe1] = "9F 9F 9F 9F ";
            arrCode[0xe2] = "53 53 53 53 ";
            arrCode[0xe3] = "54 54 54 54 ";
            arrCode[0xe4] = "55 55 55 55 ";
            arrCode[0xe5] = "56 56 56 56 ";
            arrCode[0xe6] = "57 57 57 57 ";
            arrCode[0xe7] = "58 58 58 58 ";
            arrCode[0xe8] = "59 59 59 59 ";
            arrCode[0xe9] = "5A 5A 5A 5A ";
            arrCode[0xea] = "F4 F4 F4 F4 ";
            arrCode[0xeb] = "F5 F5 F5 F5 ";
            arrCode[0xec] = "F6 F6 F6 F6 ";
            arrCode[0xed] = "F7 F7 F7 F7 ";
            arrCode[0xee] = "F8 F8 F8 F8 ";
            arrCode[0xef] = "F9 F9 F9 F9 ";
            arrCode[0xf0] = "30 30 30 30 ";
            arrCode[0xf1] = "31 31 31 31 ";
            arrCode[0xf2] = "32 32 32 32 ";
            arrCode[0xf3] = "33 33 33 33 ";
            arrCode[0xf4] = "34 34 34 34 ";
            arrCode[0xf5] = "35 35 35 35 ";
            arrCode[0xf6] = "36 36 36 36 ";
            arrCode[0xf7] = "37 37 37 37 ";
            arrCode[0xf8] = "38 38 38 38 ";
            arrCode[0xf9] = "39 39 39 39 ";
            arrCode[0xfa] = "FA FA FA FA ";
            arrCode[0xfb] = "FB FB FB FB ";
            arrCode[0xfc] = "FC FC FC FC ";
            arrCode[0xfd] = "FD FD FD FD ";
            arrCode[0xfe] = "FE FE FE FE ";
            arrCode[0xff] = "FF FF FF FF ";

            // Cleared to a space before the lookup, so if the conversion below throws, the field
            // holds a space rather than the previous call's character.
            Ebcdic_Field = ' ';
            // Slot 0x00 is null, and calling Substring on it would throw NullReferenceException,
            // so a zero byte maps straight to char 0. For any other byte, the first two characters
            // of its slot are read as hex: a slot beginning "AB" parses to 0xAB, which is 171, and
            // the method returns char 171.
            if (msgtxt == 0x00)
                Ebcdic_Field = Convert.ToChar(0x00);
            else
                Ebcdic_Field = Convert.ToChar(Convert.ToInt16(arrCode[msgtxt].Substring(0, 2), 16));
            return Ebcdic_Field;
        }

        /// <summary>
        /// fuction to load specific file
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public Byte[] ReadFile(string filename)
        {
            // Any failure is logged here and turned into a null return rather than an exception,
            // so callers must check the result for null before using it.
            try
            {
                // File.Open with only a mode asks for read/write access and no sharing. A
                // read-only file, or one another process holds open, therefore fails here and goes
                // down the catch path.
                using (FileStream fStream = File.Open(filename, FileMode.Open))
                using (BinaryReader BinRead = new BinaryReader(fStream))
                {
                    // ReadBytes stops at the end of the stream, so the array length equals the
                    // file length for files up to 100,000,000 bytes. Bytes past that count are
                    // never read.
                    Byte[] fileContents = BinRead.ReadBytes(100000000);
                    return fileContents;
                }
            }
            catch (Exception ex)
            {
                // The exception message reaches only the log. The caller sees nothing but a null
                // array, with no reason attached.
                loggerObj.LogMsg("Error : Function ReadFile Excecption is :" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// fuction to load specific file
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public Byte[] ReadBlockedFile(string filename)
        {
            // Loads the file the same way as ReadFile, then removes two-byte filler from the end
            // of each 1014-byte block, so the records that follow read as one continuous byte
            // stream. On any error it logs and returns null.
            try
            {
                // Counts the bytes kept so far. It is both the next write position in
                // fileContents1 and, once the loop ends, the final length of the result.
                int iLen = 0;

                Byte[] fileContents;
                // Same open mode as ReadFile, with the same access and sharing requirements on the
                // file.
                using (FileStream fStream = File.Open(filename, FileMode.Open))
                using (BinaryReader BinRead = new BinaryReader(fStream))
                {
                    fileContents = BinRead.ReadBytes(100000000);
                }

                // Sized to the whole input, because at most every byte is kept. Array.Resize below
                // trims it to the kept count.
                Byte[] fileContents1 = new byte[fileContents.Length];
                // y indexes the original array, so block positions always come from the file
                // offset and removing a byte never shifts later block boundaries.
                for (int y = 0; y < fileContents.Length; y++)
                {
                    // Drops the bytes at positions 1012 and 1013 (zero-based) of each 1014-byte
                    // block, but only when they hold 0x00 or 0x40; any other value there stays in
                    // the data. Example: a 2028-byte file whose bytes 1012, 1013, 2026 and 2027
                    // are all 0x40 comes back as 2024 bytes. A final short block that never
                    // reaches position 1012 is kept whole.
                    if ((y % 1014 == 1012 && fileContents[y] == 0x00) || (y % 1014 == 1013 && fileContents[y] == 0x00) || (y % 1014 == 1012 && fileContents[y] == 0x40) || (y % 1014 == 1013 && fileContents[y] == 0x40))
                    { }
                    else
                    {
                        fileContents1[iLen] = fileContents[y];
                        iLen++;
                    }
                }
                // Shrinks the buffer to the kept count, so an empty file yields an empty array
                // rather than null.
                Array.Resize(ref fileContents1, iLen);
                return fileContents1;
            }
            catch (Exception ex)
            {
                // Logs with the same message text ReadFile uses, so the log line alone does not
                // show which reader failed, then returns null.
                loggerObj.LogMsg("Error : Function ReadFile Excecption is :" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// fuction to load specific file
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public Byte[] ReadBlockedFile64(string filename)
        {
            // Uses the same 1014-byte block walk as ReadBlockedFile, but only the value 0x40 at
            // block positions 1012 and 1013 is removed. A 0x00 in those positions stays in the
            // output.
            try
            {
                int iLen = 0;

                Byte[] fileContents;
                using (FileStream fStream = File.Open(filename, FileMode.Open))
                using (BinaryReader BinRead = new BinaryReader(fStream))
                {
                    fileContents = BinRead.ReadBytes(100000000);
                }

                Byte[] fileContents1 = new byte[fileContents.Length];
                for (int y = 0; y < fileContents.Length; y++)
                {
                    // Example: a block ending in 0x40 followed by 0x00 loses only its 0x40, so the
                    // result keeps 1013 bytes of that block instead of 1012.
                    if ((y % 1014 == 1012 && fileContents[y] == 0x40) || (y % 1014 == 1013 && fileContents[y] == 0x40))
                    { }
                    else
                    {
                        fileContents1[iLen] = fileContents[y];
                        iLen++;
                    }
                }
                // Trims the buffer to the number of bytes kept; an empty file gives an empty
                // array.
                Array.Resize(ref fileContents1, iLen);
                return fileContents1;
            }
            catch (Exception ex)
            {
                loggerObj.LogMsg("Error : Function ReadFile Excecption is :" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Function to convert specific EBCDIC Bytes back to ASCII
        /// </summary>
        /// <param name="ebcdicBytes"></param>
        /// <returns></returns>
        public static string ConvertEBCDICtoASCII(byte[] ebcdicBytes)
        {
            // Decodes through the IBM037 code page and re-encodes with Encoding.ASCII. The ASCII
            // encoder's default fallback writes '?' for any character outside 7-bit ASCII. Because
            // IBM037 is a single-byte code page, each input byte yields exactly one output
            // character.
            Encoding EBCDIC = Encoding.GetEncoding("IBM037");
            Encoding ascii = Encoding.ASCII;
            // Encoding.Convert decodes the whole array and re-encodes it in one call. A null input
            // array makes it throw ArgumentNullException, which propagates, since this method has
            // no catch.
            byte[] ASCIIbytes = Encoding.Convert(EBCDIC, ascii, ebcdicBytes);
            string ascii_result = ascii.GetString(ASCIIbytes);
            return ascii_result;
        }

        /// <summary>
        /// Function to convert specific EBCDIC Bytes back to ASCII
        /// </summary>
        /// <param name="ebcdicBytes"></param>
        /// <returns></returns>
        public static byte[] ConvertEBCDICtoASCIIBytes(byte[] ebcdicBytes)
        {
            // Same conversion as ConvertEBCDICtoASCII, but the bytes are returned instead of a
            // string. The output array has the same length as the input, one ASCII byte per IBM037
            // byte.
            Encoding EBCDIC = Encoding.GetEncoding("IBM037");
            Encoding ascii = Encoding.ASCII;
            byte[] ASCIIbytes = Encoding.Convert(EBCDIC, ascii, ebcdicBytes);
            return ASCIIbytes;
        }

        /// <summary>
        /// Function to convert specific EBCDIC Bytes back to ASCII
        /// </summary>
        /// <param name="ebcdicByte"></param>
        /// <returns></returns>
        public static byte ConvertEBCDICtoASCIIByte(byte ebcdicByte)
        {
            // Converts a single byte the same way as the array versions, with the same '?'
            // substitution. The code page is looked up again on every call, and this method runs
            // once per byte of every field, so it sits on the hot path of parsing.
            Encoding EBCDIC = Encoding.GetEncoding("IBM037");
            Encoding ascii = Encoding.ASCII;
            // Encoding.Convert only takes arrays, so the byte is wrapped in a one-element array.
            // IBM037 is single-byte, so the result always has one element and index 0 exists.
            byte[] ebcdicByteAry = new byte[1];
            ebcdicByteAry[0] = ebcdicByte;
            byte[] ASCIIbytes = Encoding.Convert(EBCDIC, ascii, ebcdicByteAry);
            // A zero input byte comes back as zero, and ConvertBytesToString uses that zero to
            // recognise and skip padding bytes.
            return ASCIIbytes[0];
        }

        /// <summary>
        /// Returns one INSERT statement per record, in file order. iHeaderSize bytes are skipped
        /// before the first record. strFileNumber must parse as an int, because
        /// PrepareInsertStatement converts it. strChannelCode is written to RC_CODE as given.
        /// strEventCode is the RE_CODE used until a DE 22 replaces it. strECOMInd is a
        /// comma-separated list compared against one character of DE 22, so only one-character
        /// entries can ever match.
        /// </summary>
        public string[] ParseFileEbcdic(string strFileName, string strFileNumber, int iHeaderSize, string strChannelCode, string strEventCode, string strECOMInd)
        {
            // ReadBlockedFile returns null on a read error. That null surfaces as a
            // NullReferenceException at the loop test below, which the catch logs and rethrows.
            byte[] HexData = ReadBlockedFile(strFileName);
            // Collects the statements in record order. It is only returned when every record
            // parses; any exception discards it.
            List<string> listInsertStatement = new List<string>();
            // Absolute index of the current record's first byte in HexData. Each iteration moves
            // it past the 4-byte prefix, the record body and any zero bytes the parser skipped.
            int StartingIndex = 0;
            int totalLength = 0;
            string FullMSGType = "";
            byte[] byteMessage;

            // RE_CODE and PRODUCT start from the caller's event code and "2". DE 22 can replace
            // both, and because these variables live outside the loop, a replacement carries into
            // later records whose DE 22 is missing or shorter than eight characters.
            string strEventCodeText = strEventCode;

            string strPRODUCT = "2";

            // The header is skipped by position only; none of its bytes are read.
            StartingIndex = iHeaderSize;

            int intNoOfRejectedRecords = 0;
            int intNoOfSuccessfullRecords = 0;
            int iCounter = 0;

            try
            {
                // Stops once the cursor reaches or passes the end of the data, or earlier on a
                // zero length. A record whose fields run past the array end throws
                // IndexOutOfRangeException, which aborts the whole file.
                while (StartingIndex < (HexData.Length))
                {
                    iCounter++;
                    // The length and message type are cleared for every record so the next record
                    // never starts from the previous one's values.
                    totalLength = 0;
                    FullMSGType = "";
                    string strLengthHex = "";
                    // Bytes 1 to 3 of the record form a big-endian 24-bit length; byte 0 is not
                    // read. Each byte becomes two hex digits: 00 01 2C gives "00012C", which is
                    // parsed as 300.
                    for (int len = 1; len < 4; len++)
                        strLengthHex = strLengthHex + Convert.ToString(HexData[StartingIndex + len], 16).PadLeft(2, '0');

                    totalLength = Convert.ToInt32(strLengthHex,16);
                    
                    // A zero length ends the loop, so zero fill after the last record is never
                    // parsed as a record, and the statements gathered so far are returned.
                    if(totalLength == 0)
                    {
                        break;
                    }

                    // Bytes 4 to 7 hold the four-character message type, converted one byte at a
                    // time through IBM037. ParseMsgBytes stores it in slot 129, where the mapping
                    // below reads it back.
                    for (int i = 0; i < 4; i++)
                        FullMSGType = FullMSGType + Convert.ToChar(ConvertEBCDICtoASCIIByte(HexData[StartingIndex + 4 + i])).ToString();

                    // totalLength counts everything after the 4-byte prefix: 4 bytes of message
                    // type and two 8-byte bitmaps (20 bytes), then the data. So totalLength - 20
                    // data bytes are copied from record offset 24 (4 + 4 + 8 + 8). A length of 300
                    // copies 280 bytes into a 300-byte array whose last 20 slots stay zero.
                    byteMessage = new byte[totalLength];
                    for (int y = 0; y < (totalLength - 20); y++)
                    {
                        byteMessage[y] = HexData[StartingIndex + 24 + y];
                    }

                    // Primary bitmap: the 8 bytes at record offset 8 become a 64-character string
                    // of '0' and '1', most significant bit first, so character n-1 says whether
                    // element n is present. A first byte of 0x72 gives "01110010", which marks
                    // elements 2, 3, 4 and 7.
                    string binarystring = "";
                    for (int y = 0; y < 8; y++)
                    {
                        binarystring += Convert.ToString(HexData[StartingIndex + 8 + y], 2).PadLeft(8, '0');
                    }

                    // Secondary bitmap from record offset 16. It is read whatever bit 1 of the
                    // primary bitmap says; ParseMsgBytes skips elements 65 to 128 when this string
                    // is all zeros.
                    string binarystring2 = "";
                    for (int y = 0; y < 8; y++)
                    {
                        binarystring2 += Convert.ToString(HexData[StartingIndex + 16 + y], 2).PadLeft(8, '0');
                    }

                    // Every column value starts empty for each record, so an absent element
                    // becomes an empty string in the statement rather than the previous record's
                    // value. Product and event code are the exceptions.
                    string[] listData;
                    string IPM_MSG_TYPE = "";
                    string IPM_Pan = "";
                    string IPM_Tran_Date = "";
                    string IPM_Tran_Amount = "", IPM_Proc_Code = "", IPM_Term_ID = "", IPM_Settl_Amount = "", IPM_RRN = "";
                    string IPM_Tran_Source = "", IPM_Auth_Code = "", IPM_Tran_Dest = "", IPM_Financial_Flag = "", IPM_Tran_Time = "", IPM_Subscriber_ID = "";
                    string IPM_Tran_Curr = "", IPM_Settl_Curr = "";
                    string IPM_Msg_Reason_Code = "";
                    // Receives the number of zero bytes the parser skipped inside the data; the
                    // step to the next record adds it to totalLength.
                    int iAddOffsetTotal = 0;
                    // The result is indexed by element number. Slots 1 to 128 hold elements, slot
                    // 0 holds a 16-character read from the start of the data and slot 129 holds
                    // the message type. Absent elements stay null and are skipped below.
                    listData = ParseMsgBytes(FullMSGType, byteMessage, binarystring, binarystring2, 0, out iAddOffsetTotal);
                    // Walks the slots in ascending order, and that order matters. DE 32 fills the
                    // source only when DE 31 left it empty, and slot 129 comes after DE 48, so a
                    // "1644" message type overrides the flag DE 48 set.
                    for (int o = 0; o < listData.Length; o++)
                    {
                        if (listData[o] != null)
                        {
                            switch (o)
                            {
                                case 2:
                                    IPM_Pan = listData[o];
                                    break;
                                case 3:
                                    IPM_Proc_Code = listData[o];
                                    break;
                                case 4:
                                    // Amounts carry two implied decimals: "000000012345" converts
                                    // to 12345 and divides to 123.45. Decimal division keeps the
                                    // scale, and ToString uses the current culture's decimal
                                    // separator.
                                    IPM_Tran_Amount = listData[o];
                                    try
                                    {
                                        IPM_Tran_Amount = (Convert.ToDecimal(IPM_Tran_Amount) / 100).ToString();
                                    }
                                    catch (Exception)
                                    {
                                        // If the text is not a number, the last two characters are
                                        // cut off instead, but only when it is longer than three
                                        // characters; shorter text is kept as it is.
                                        if (IPM_Tran_Amount.Length > 3)
                                            IPM_Tran_Amount = IPM_Tran_Amount.Substring(0, IPM_Tran_Amount.Length - 2);
                                    }
                                    break;
                                case 5:
                                    IPM_Settl_Amount = listData[o];
                                    try
                                    {
                                        // The settlement amount follows the same two-decimal rule
                                        // and the same fallback as the transaction amount.
                                        IPM_Settl_Amount = (Convert.ToDecimal(IPM_Settl_Amount) / 100).ToString();
                                    }
                                    catch (Exception)
                                    {
                                        if (IPM_Settl_Amount.Length > 3)
                                            IPM_Settl_Amount = IPM_Settl_Amount.Substring(0, IPM_Settl_Amount.Length - 2);
                                    }
                                    break;
                                case 12:
                                    // Only a value of exactly 12 characters is split: the first
                                    // six become TRAN_DATE and the last six TRAN_TIME, so
                                    // "123456789012" gives "123456" and "789012". Any other length
                                    // leaves both empty.
                                    if (listData[o].Length == 12)
                                    {
                                        IPM_Tran_Date = listData[o].Substring(0, 6);
                                        IPM_Tran_Time = listData[o].Substring(6, 6);
                                    }
                                    break;
                                case 22:
                                    // Needs at least eight characters, though only the seventh
                                    // (index 6) is tested. It is upper-cased and looked up in the
                                    // comma-split strECOMInd. A match sets product "3" and event
                                    // code "46"; otherwise they become "2" and "9". With
                                    // strECOMInd "S,T" and a seventh character 's', the
                                    // upper-cased "S" matches. Split does not trim, so an entry
                                    // written " T" never matches.
                                    if (listData[o].Length > 7)
                                    {
                                        if (strECOMInd.Split(',').Contains(listData[o].Substring(6, 1).ToUpper()))
                                        {
                                            strPRODUCT = "3";
                                            strEventCodeText = "46";
                                        }
                                        else
                                        {
                                            strPRODUCT = "2";
                                            strEventCodeText = "9";
                                        }
                                    }
                                    break;
                                case 24:
                                    IPM_Msg_Reason_Code = listData[o];
                                    break;
                                case 31:
                                    // A DE 31 whose trimmed text is longer than seven characters
                                    // supplies the six characters starting at index 1 as the
                                    // source: "X123456789" gives "123456". A shorter one clears
                                    // the source, leaving DE 32 free to fill it.
                                    if (listData[o].Trim().Length > 7)
                                        IPM_Tran_Source = listData[o].Substring(1, 6);
                                    else
                                        IPM_Tran_Source = "";
                                    break;
                                case 32:
                                    // DE 32 fills the source only when DE 31 was absent or too
                                    // short, since DE 31 is handled first in the ascending walk.
                                    if (IPM_Tran_Source.Trim().Length == 0)
                                        IPM_Tran_Source = listData[o];
                                    break;
                                case 33:
                                    IPM_Tran_Dest = listData[o];
                                    break;
                                case 37:
                                    // Leading zeros are removed before spaces are trimmed, so
                                    // "000012345678" becomes "12345678". An all-zero value becomes
                                    // empty, and PrepareInsertStatement then builds an empty trace
                                    // id from it.
                                    IPM_RRN = listData[o].TrimStart(new char[]{'0'}).Trim();
                                    break;
                                case 38:
                                    IPM_Auth_Code = listData[o];
                                    break;
                                case 41:
                                    // Only the terminal id and the RRN are trimmed; the other
                                    // copied elements keep any padding they were read with.
                                    IPM_Term_ID = listData[o].Trim();
                                    break;
                                case 42:
                                    IPM_Subscriber_ID = listData[o];
                                    break;
                                case 48:
                                    int index48 = 0;
                                    int lendata48 = 0;
                                    int celen = 0;
                                    string cetag = "";
                                    // DE 48 is read as a run of entries, each a 4-character tag, a
                                    // 3-digit length and that many characters. The flag starts at
                                    // "1" and becomes "0" if any tag is "0025":
                                    // "0025003abc0101002xy" holds tags 0025 and 0101, so the flag
                                    // is "0". Without DE 48 the flag stays empty unless the
                                    // message type is "1644".
                                    IPM_Financial_Flag = "1";
                                    // celen always points at the next tag, and the loop ends once
                                    // it reaches or passes the end. A truncated entry or a
                                    // non-numeric length throws here, which aborts the whole file.
                                    for (; index48 < listData[o].Length; index48 = celen)
                                    {
                                        cetag = listData[o].Substring(celen, 4);
                                        celen = celen + 4;
                                        lendata48 = Convert.ToInt16(listData[o].Substring(celen, 3));
                                        celen = celen + 3;
                                        celen = celen + lendata48;

                                        if (cetag == "0025")
                                            IPM_Financial_Flag = "0";
                                    }
                                    break;
                                case 49:
                                    IPM_Tran_Curr = listData[o];
                                    break;
                                case 50:
                                    IPM_Settl_Curr = listData[o];
                                    break;
                                // Slot 129 holds the message type. "1644" forces the flag to "2",
                                // overriding anything DE 48 set, because this slot is visited
                                // last.
                                case 129:
                                    IPM_MSG_TYPE = listData[o];
                                    if (IPM_MSG_TYPE == ("1644"))
                                        IPM_Financial_Flag = "2";
                                    break;
                            } //switch on de loop
                        }
                    }
                    // The card number is logged only through MaskCardNumber. The count shown is
                    // the number of records already stored, since it is incremented after this
                    // line.
                    loggerObj.LogMsg("Data Read is : <" + strFileName + "---" + intNoOfSuccessfullRecords + ">" + IPM_MSG_TYPE + " " + MaskCardNumber(IPM_Pan) + " " + IPM_RRN);
                    // The inline comments name the target column of each value. All the parameters
                    // are strings, so the argument order must match PrepareInsertStatement's
                    // parameter list exactly; a swap would still compile.
                    listInsertStatement.Add(PrepareInsertStatement(/*FILE_NUMBER*/strFileNumber, /*MSG_TYPE*/IPM_MSG_TYPE, /*CARD_NUMBER*/IPM_Pan, /*PCODE*/IPM_Proc_Code, /*RC_CODE*/strChannelCode, /*RE_CODE*/strEventCodeText, /*TRAN_AMOUNT*/IPM_Tran_Amount, /*SETTL_AMOUNT*/IPM_Settl_Amount, /*PRODUCT*/strPRODUCT, /*TRAN_DATE*/IPM_Tran_Date, /*TRAN_TIME*/IPM_Tran_Time, /*MSG_RESAON_CODE*/IPM_Msg_Reason_Code, /*TRAN_SOURCE*/IPM_Tran_Source, /*TRAN_DEST*/IPM_Tran_Dest, /*RRN*/IPM_RRN, /*AUTH_CODE*/IPM_Auth_Code, /*TERM_ID*/IPM_Term_ID, /*SUBSCRIBER_ID*/IPM_Subscriber_ID, /*TRAN_CURR*/IPM_Tran_Curr, /*SETTL_CURR*/ IPM_Settl_Curr, /*FINANCIAL_FLAG*/ IPM_Financial_Flag));
                    intNoOfSuccessfullRecords++;
                    // The next record starts at the current start plus totalLength, plus the
                    // 4-byte prefix, plus the zero bytes skipped inside fields. A record at 100
                    // with length 300 and two skipped zero bytes moves the cursor to 406.
                    StartingIndex = StartingIndex + totalLength + 4 + iAddOffsetTotal;
                }
            }
            catch (Exception ex)
            {
                // Any exception aborts the whole file. It is logged with the file name and
                // rethrown, so statements already built for earlier records are never returned.
                loggerObj.LogMsg("Exception in File : " + strFileName);
                loggerObj.LogMsg("The record was rejected due to Exception : " + ex.Message);
                intNoOfRejectedRecords++;
                throw;
            }
            // Reached only when the loop ends by position or on a zero length.
            return listInsertStatement.ToArray();
        }

        /// <summary>
        /// Replaces all but the last four characters with '*', so "1234567890123456" becomes
        /// "************3456". Null and values of four or fewer characters are returned unchanged.
        /// </summary>
        private static string MaskCardNumber(string strCardNumber)
        {
            if (strCardNumber == null || strCardNumber.Length <= 4)
                return strCardNumber;
            return new string('*', strCardNumber.Length - 4) + strCardNumber.Substring(strCardNumber.Length - 4);
        }

        /// <summary>
        /// Reads iLength characters starting at iOffset, converting each byte through IBM037 and
        /// skipping any byte that converts to character 0. Each skipped byte widens the window by
        /// one and is counted in iAddOffset, so the caller can move its cursor past it. At offset
        /// 10 with length 2 over the bytes X, 00, Y (X and Y non-zero), it reads three bytes,
        /// returns two characters and reports iAddOffset 1.
        /// </summary>
        public string ConvertBytesToString(byte[] bInput, int iOffset, int iLength, out int iAddOffset)
        {
            iAddOffset = 0;
            // The guard compares the whole array's length with iLength and ignores iOffset. When
            // it fires, iAddOffset stays 0 and the result is empty, and Convert.ToInt16 throws
            // FormatException if that empty text was meant to be a length prefix.
            if (bInput.Length < iLength)
                return "";
            char temp;
            string strContents = "";
            // Reading also stops at the array end, so near the end of the data the result can be
            // shorter than iLength without any error.
            for (int xx = iOffset; xx < (iLength + iOffset) && (xx < bInput.Length); xx++)
            {
                temp = Convert.ToChar(ConvertEBCDICtoASCIIByte(bInput[xx]));
                if (temp == 0)
                {
                    // Growing iLength inside the loop condition is what widens the window, so a
                    // run of zero bytes is consumed until a non-zero byte or the array end.
                    iLength++;
                    iAddOffset++;
                }
                else
                    strContents = strContents + temp;
            }
            return strContents;
        }

        /// <summary>
        /// function to prepare the message 
        /// </summary>
        /// <returns>string Array to be returned as output</returns>
        public string[] ParseMsgBytes(string strMsgType, byte[] ISOmsg, string primaryBitmap, string SecondaryBitmap, int offset, out int iAddOffsetTotal)
        {
            // 130 slots so that element numbers index directly: 1 to 128 for elements, 0 for the
            // 16-character read from the start of the data and 129 for the message type.
            String[] outStringArray = new string[130];
            string primarybits = "";
            string secbits = "";
            int DataElementNo;
            int bLen = 0;
            // Sums the zero-byte counts from the slot-0 read and from each element step up to DE
            // 39. ParseFileEbcdic adds the total to its jump to the next record.
            iAddOffsetTotal = 0;
            int start = 0;
            int end = 0;
            int loop;
            string message_type = strMsgType;
            DataElementNo = 129;
            outStringArray[DataElementNo] = message_type;

            start = start + end;
            end = 16;
            // Slot 0 takes 16 characters from the start of the data. start is then reset to
            // offset, so this read does not move the cursor, but its skipped-zero count left in
            // bLen is added to the start of the first present element.
            outStringArray[0] = ConvertBytesToString(ISOmsg, start, end, out bLen);
            iAddOffsetTotal = iAddOffsetTotal + bLen;

            primarybits = primaryBitmap;
            secbits = SecondaryBitmap;
            // ParseFileEbcdic passes 0, so element reading begins at the first data byte.
            start = offset;
            end = 0;
            try
            {
                DataElementNo = 1;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    secbits = SecondaryBitmap;
                }
                DataElementNo = 2;
                // Bit n of the primary bitmap is character n-1 of the string. DE 2 is a two-digit
                // length prefix followed by that many characters: a prefix of "16" sets end to 16,
                // start moves past the 2 prefix bytes plus any zeros skipped in them, and then 16
                // characters are read.
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    // Convert.ToInt16 accepts only digit text here; a prefix with letters or an
                    // empty read throws FormatException, which goes to the catch at the end of
                    // this method.
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, 2, out bLen));
                    start = start + 2 + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                // DE 3 shows the fixed-length pattern most elements follow: step past the previous
                // element, set end to this element's fixed size (6 here) and read it. The next
                // element's step then adds this end and bLen.
                DataElementNo = 3;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 6;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                // DE 4 and DE 5 are 12 characters each; ParseFileEbcdic divides both by 100.
                DataElementNo = 4;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 12;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                DataElementNo = 5;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 12;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                DataElementNo = 6;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 12;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                DataElementNo = 7;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 10;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                DataElementNo = 8;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 8;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                DataElementNo = 9;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 8;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                DataElementNo = 10;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 8;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                DataElementNo = 11;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 6;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                // 12 characters. ParseFileEbcdic splits this value into date and time only when
                // exactly 12 characters come back.
                DataElementNo = 12;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 12;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                DataElementNo = 13;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 4;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                DataElementNo = 14;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 4;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                DataElementNo = 15;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 4;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                DataElementNo = 16;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 4;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                DataElementNo = 17;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 4;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                DataElementNo = 18;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 4;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                DataElementNo = 19;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 3;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                DataElementNo = 20;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 3;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                DataElementNo = 21;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 3;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                // 12 characters. ParseFileEbcdic uses this element's seventh character to pick the
                // product and event code.
                DataElementNo = 22;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    end = 12;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                DataElementNo = 23;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    end = 3;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                // 3 characters, stored by ParseFileEbcdic as MSG_RESAON_CODE.
                DataElementNo = 24;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    end = 3;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                DataElementNo = 25;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 4;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                DataElementNo = 26;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    end = 4;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                DataElementNo = 27;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 1;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                DataElementNo = 28;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 8;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                DataElementNo = 29;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 8;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                DataElementNo = 30;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    end = 24;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                // DE 31 to 34 each read a two-digit length prefix, the same way as DE 2.
                // ParseFileEbcdic takes the source from 31 or 32 and the destination from 33.
                DataElementNo = 31;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, 2, out bLen));
                    start = start + 2 + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                DataElementNo = 32;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, 2, out bLen));
                    start = start + 2 + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                DataElementNo = 33;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, 2, out bLen));
                    start = start + 2 + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                DataElementNo = 34;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, 2, out bLen));
                    start = start + 2 + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                DataElementNo = 35;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 2;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop,out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                // Three-digit length prefix, with its width held in loop: a prefix of "045" reads
                // 45 characters.
                DataElementNo = 36;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                // 12 characters. ParseFileEbcdic strips leading zeros from it, and
                // PrepareInsertStatement takes its last six characters as the trace id.
                DataElementNo = 37;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 12;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                // 6 characters, copied to AUTH_CODE.
                DataElementNo = 38;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    end = 6;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                DataElementNo = 39;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 2;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }
                iAddOffsetTotal = iAddOffsetTotal + bLen;

                DataElementNo = 40;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 3;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                // 8 characters; ParseFileEbcdic trims it before it becomes TERM_ID.
                DataElementNo = 41;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    end = 8;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                // 15 characters, copied to SUBSCRIBER_ID.
                DataElementNo = 42;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    end = 15;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                // Two-digit prefix, so DE 43 to 45 hold at most 99 characters each.
                DataElementNo = 43;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 2;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 44;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 2;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 45;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 2;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 46;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 47;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                // Three-digit prefix, so up to 999 characters. The content is the tag/length/value
                // text that ParseFileEbcdic scans for tag 0025.
                DataElementNo = 48;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                // DE 49 and 50 are 3 characters each and are copied to TRAN_CURR and SETTL_CURR.
                DataElementNo = 49;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 3;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 50;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 3;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 51;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 3;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 52;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 16;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 53;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 18;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 54;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 55;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    // Unlike the other elements, each byte is converted on its own and the
                    // resulting byte value is appended as decimal text, so a converted value of 65
                    // adds the two characters "65".
                    outStringArray[DataElementNo] = "";
                    for (int ll = 0; ll < end; ll++)
                        outStringArray[DataElementNo] = outStringArray[DataElementNo] + ConvertEBCDICtoASCIIByte(ISOmsg[start + ll]);
                }

                DataElementNo = 56;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 57;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 58;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 59;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                // One-digit length prefix, so this element holds at most 9 characters. DE 126 uses
                // the same form.
                DataElementNo = 60;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 1;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 61;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 62;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 63;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 64;
                if (primarybits.Substring(DataElementNo - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 4;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                // Elements 65 to 128 are parsed only when a secondary bitmap string was given and
                // has at least one bit set; otherwise those slots stay null.
                if (secbits == "")
                    return outStringArray;

                if (secbits == "0000000000000000000000000000000000000000000000000000000000000000")
                    return outStringArray;

                // For element n, the secondary bit is character n - 65 of secbits: DE 65 uses
                // character 0 and DE 128 uses character 63.
                int offsetsecondary = 64;
                DataElementNo = 65;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 16;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 66;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 1;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 67;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 2;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 68;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 3;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 69;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 3;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 70;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 3;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 71;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    // Zero bytes before DE 71 are passed over by moving start directly, so they
                    // are not counted in bLen. A zero run that reaches the end of ISOmsg throws
                    // IndexOutOfRangeException.
                    while (ISOmsg[start] == 0)
                        start++;
                    end = 8;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 72;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 73;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 6;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 74;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 10;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 75;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 10;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 76;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 10;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 77;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 10;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 78;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 10;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 79;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 10;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 80;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 10;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 81;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 10;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 82;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 12;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 83;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 12;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 84;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 12;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 85;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 12;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 86;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 15;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 87;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 15;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 88;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 15;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 89;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 15;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 90;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    // 42 characters fixed; DE 95 uses the same size.
                    start = start + end + bLen;
                    bLen = 0;
                    end = 42;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 91;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 1;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 92;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 2;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 93;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 2;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 94;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 2;
                    // Two-digit prefix, as for DE 93; DE 99 to 103 (except 101) and DE 113 and 125
                    // follow the same form.
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 95;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 42;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 96;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 8;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 97;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 16;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 98;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 25;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 99;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 2;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 100;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 2;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 101;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    // 17 characters fixed, read without a prefix.
                    end = 17;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 102;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 2;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 103;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 2;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 104;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 105;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 106;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 107;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 108;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 109;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 110;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 111;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 112;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 113;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 2;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 114;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 115;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 116;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 117;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 118;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 119;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 120;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 121;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 122;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 123;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 124;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 125;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 2;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 126;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 1;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                DataElementNo = 127;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    loop = 3;
                    end = System.Convert.ToInt16(ConvertBytesToString(ISOmsg, start, loop, out bLen));
                    start = start + loop + bLen;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                // 4 characters, the last element checked. After it the cursor is not used again.
                DataElementNo = 128;
                if (secbits.Substring(DataElementNo - offsetsecondary - 1, 1) == "1")
                {
                    start = start + end + bLen;
                    bLen = 0;
                    end = 4;
                    outStringArray[DataElementNo] = ConvertBytesToString(ISOmsg, start, end, out bLen);
                }

                // Reached only when the secondary bitmap has a bit set; the earlier returns cover
                // the other cases.
                return outStringArray;
            }
            catch (Exception ex)
            {
                // A non-numeric length prefix (FormatException) or a read past ISOmsg
                // (IndexOutOfRangeException) ends up here. It is logged and rethrown, and
                // ParseFileEbcdic's catch then logs again and aborts the file.
                loggerObj.LogMsg(" The ParseMsg failed with Exception : " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted SQL literal, so "ab'c"
        /// becomes "ab''c". Null comes back as null, which string concatenation then treats as
        /// empty, giving '' in the statement.
        /// </summary>
        private static string EscapeSql(string strValue)
        {
            return strValue == null ? strValue : strValue.Replace("'", "''");
        }

        /// <summary>
        /// Prepare the Insert Statement
        /// </summary>
        /// <returns></returns>
        public string PrepareInsertStatement(string FILE_NUMBER, string MSG_TYPE, string CARD_NUMBER, string PCODE, string RC_CODE, string RE_CODE, string TRAN_AMOUNT, string SETTL_AMOUNT, string PRODUCT, string TRAN_DATE, string TRAN_TIME, string MSG_RESAON_CODE, string TRAN_SOURCE, string TRAN_DEST, string RRN, string AUTH_CODE, string TERM_ID, string SUBSCRIBER_ID, string TRAN_CURR, string SETTL_CURR,string FINANCIAL_FLAG)
        {
            // Builds the INSERT as one SQL string. Every text value is passed through EscapeSql
            // and single-quoted; FILE_NUMBER is the only value inserted unquoted, after conversion
            // to int. RECON_STATUS and MATCH_RESULT are always '0', and LOG_DATE uses the
            // database's sysdate.
            try
            {
                // The local date at call time in yyMMdd form, so records parsed just before and
                // just after midnight get different RECORD_DATE values.
                string strRecordDate = System.DateTime.Now.ToString("yyMMdd");
                // Throws FormatException for a non-numeric FILE_NUMBER, or OverflowException
                // beyond int range. The catch logs and rethrows, which also aborts
                // ParseFileEbcdic.
                int iLogFilNumbr = Convert.ToInt32(FILE_NUMBER);
                string strTraceID = "";
                // TRACE_ID is the last six characters of the RRN, so "12345678" gives "345678". An
                // RRN of six or fewer characters is used whole. RRN must not be null;
                // ParseFileEbcdic always passes a string.
                if (RRN.Length > 6)
                {
                    strTraceID = RRN.Substring(RRN.Length - 6, 6);
                }
                else
                {
                    strTraceID = RRN;
                }
               
                // The values follow the column list one to one, so a change to either list has to
                // be made in both. Moving a column shifts every value after it without any error.
                return "INSERT INTO CHANNELS_TRAN_MDS_TEMP(RECORD_DATE,TRAN_DATE,TRAN_TIME,CARD_NUMBER, TERM_ID,TRAN_AMOUNT,SETTL_AMOUNT,TRAN_SOURCE, TRAN_DEST,MSG_TYPE,TRACE_ID,FILE_NUMBER,RRN,AUTH_CODE,TRAN_CURR,RC_CODE, PCODE, FINANCIAL_FLAG,RE_CODE,PRODUCT,MSG_RESAON_CODE,RECON_STATUS,MATCH_RESULT,SETTL_CURR,LOG_DATE) VALUES ( '" + strRecordDate + "','" + EscapeSql(TRAN_DATE) + "', '" + EscapeSql(TRAN_TIME) + "', '" + EscapeSql(CARD_NUMBER) + "','" + EscapeSql(TERM_ID) + "', '" + EscapeSql(TRAN_AMOUNT) + "','" + EscapeSql(SETTL_AMOUNT) + "','" + EscapeSql(TRAN_SOURCE) + "','" + EscapeSql(TRAN_DEST) + "', '" + EscapeSql(MSG_TYPE) + "', '" + EscapeSql(strTraceID) + "', " + iLogFilNumbr + ", '" + EscapeSql(RRN) + "', '" + EscapeSql(AUTH_CODE) + "','" + EscapeSql(TRAN_CURR) + "','" + EscapeSql(RC_CODE) + "','" + EscapeSql(PCODE) + "','" + EscapeSql(FINANCIAL_FLAG) + "','" + EscapeSql(RE_CODE) + "','" + EscapeSql(PRODUCT) + "','" + EscapeSql(MSG_RESAON_CODE) + "','0','0','" + EscapeSql(SETTL_CURR) + "',sysdate)";
            }
            catch (Exception ex)
            {
                // Logs the exception source and message, then rethrows, so a bad file number never
                // yields a partial statement.
                loggerObj.LogMsg("Error: Function:  InsertRecords , Source:  " + ex.Source + " , Exception Message:" + ex.Message);
                throw;
            }
        }

    }
}
