using System.IO;
using System.Text.RegularExpressions;

namespace CalteZa.Common
{
    /// <summary>
    /// Parses text and creates an I2C address lookup table. 
    /// 
    /// Example file text: 
    ///
    /// 33 0x21 0
    /// 34 0x22 100
    /// 35 0x23 100
    /// 36 0x24 0
    ///
    /// Upon parse, i2cAddressTable will contain:
    ///
    /// i2cAddressTable[33] = 0;
    /// i2cAddressTable[34] = 100;
    /// i2cAddressTable[35] = 100;
    /// i2cAddressTable[36] = 0;
    /// </summary>
    public class I2CAddressFileReader
    {
        private I2CAddressTable i2cAddressTable;
        /// <summary>
        /// With IgnorePatternWhitespace the leading # starts a pattern comment running to the end
        /// of the line, so matching begins at the decimal address. Fields are 1 to 3 decimal
        /// digits, "0x" with 1 to 2 hex digits, and 1 to 3 decimal digits, separated by white
        /// space. The pattern is not anchored, so text around a match is ignored.
        /// </summary>
        private static Regex addressValuePair = new Regex(@"#
            (?<addressDec>[0-9]{1,3})              
            \s+            
            0x(?<addressHex>([a-fA-F0-9]{1,2}))
            \s+
            (?<valueDec>([0-9]{1,3}))
            ", RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace);



        /// <summary>
        /// Takes in a TextReader and reads the address file.
        /// </summary>
        public I2CAddressFileReader(TextReader reader)
        {
            i2cAddressTable = new I2CAddressTable();

            // Read the address file on construction.
            ReadAddressFile(reader);
        }

        /// <summary>
        /// Takes in a TextReader and parses it, populating i2cAddressTable.
        /// </summary>
        private void ReadAddressFile(TextReader reader)
        {
            string line;

            // The reader is consumed to its end and closed here, so the caller must not reuse it.
            // It is not closed if parsing throws.
            while ((line = reader.ReadLine ()) != null)
            {
                // If the line contains an address value pair
                if (addressValuePair.IsMatch(line))
                {
                    // Only the first match on a line is used.
                    Match m = addressValuePair.Match(line);
                    // At most three digits, so the value is 0 to 999 and int.Parse cannot
                    // overflow.
                    int address = int.Parse(m.Groups["addressDec"].Value);

                    int val;
                    // The return value is ignored, since one or two hex digits always parse to
                    // 0..255. Example: "0x21" gives 33. A line whose columns disagree, such as "33
                    // 0x22 0", is dropped without notice.
                    SDS_NumUtils.TryParseHex (m.Groups["addressHex"].Value, out val);

                    // Make sure the addresses are the same in hex and dec
                    if (val == address)
                    {
                        // then store the value
                        i2cAddressTable [address] = int.Parse(m.Groups["valueDec"].Value);
                    }
                }
            }
            // Close the reader
            reader.Close();
        }

        public I2CAddressTable GetI2CAddressTable()
        {
            return i2cAddressTable;
        }
    }
}
