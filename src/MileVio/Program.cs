using System;

namespace MileVio
{
    /// <summary>
    /// Start of the program: loads one IPM file and prints its insert statements
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Arguments: IPM file, file number, header size, channel code, event code,
        /// e-commerce indicators (comma separated) and log folder
        /// </summary>
        /// <param name="args"></param>
        /// <returns>0 after the load, 1 with too few arguments</returns>
        public static int Main(string[] args)
        {
            // All seven arguments are required, and any after the seventh are ignored.
            if (args.Length < 7)
            {
                Console.Error.WriteLine("Usage: MileVio.exe <IPM file> <file number> <header size> <channel code> <event code> <e-commerce indicators> <log folder>");
                return 1;
            }
            IPMLoader ipmLoaderObj = new IPMLoader(args[6]);
            // A header size that is not a whole number throws FormatException before any record is
            // read. The e-commerce indicators are passed on as one string, such as "S,T".
            string[] arrInsertStatement = ipmLoaderObj.ParseFileEbcdic(args[0], args[1], Convert.ToInt32(args[2]), args[3], args[4], args[5]);
            foreach (string strInsertStatement in arrInsertStatement)
            {
                Console.WriteLine(strInsertStatement);
            }
            return 0;
        }
    }
}
