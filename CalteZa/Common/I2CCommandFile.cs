/*
 * Runs a text file of I2C commands one line at a time, sends each command's bytes through a
 * PMBus_Transport, and keeps a readable log in Output. A constructor sets the reader and devAddr,
 * the address passed first to every write. Execute then reads lines until ReadLine returns null.
 * It tries the static X, D, 01 and 02 patterns in that order and acts only on the first that
 * matches. X, 01 and 02 lines become writes to the address given on the line, D lines pause the
 * thread, and any other line is skipped with no log entry. A nested NUnit fixture checks the
 * patterns against sample lines.
 */
using System;
using System.Text;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using CalteZa.Common;
using PMBusTransport;
using NUnit.Framework;

namespace CalteZa.Common
{
    /// <summary>
    /// Helpers to handle an IIC command file
    /// </summary>
    public class I2CCommandFile
    {
        /// <summary>
        /// Execute reads this reader to its end, so a second Execute on the same reader finds no
        /// more lines.
        /// </summary>
        TextReader fileText;
        /// <summary>
        /// Every Execute appends to this log and nothing clears it, so the output of repeated runs
        /// accumulates.
        /// </summary>
        StringBuilder output;
        /// <summary>
        /// Passed as the first argument of every WriteIICData call. It is parsed as hex from PPSI2C
        /// or from the constructor string, and 0x36 stays when neither supplies a value.
        /// </summary>
        int devAddr = 0x36;

        /// <summary>
        /// Default constructor
        /// </summary>
        public I2CCommandFile()
        {
            output = new StringBuilder();
            // If PPSI2C is unset, the default stays.
            string addr = Environment.GetEnvironmentVariable("PPSI2C");

            if (addr != null)
            {
                 // A set PPSI2C must be plain hex digits, such as "3A" (58), or int.Parse throws
                 // and construction fails.
                 devAddr = int.Parse(addr, System.Globalization.NumberStyles.HexNumber);
            }
        }

        /// <summary>
        /// Construct a file
        /// </summary>
        /// <param name="t">File to read commands from</param>
        public I2CCommandFile(TextReader t):this()
        {
            string addr = Environment.GetEnvironmentVariable("PPSI2C");

            if (addr != null)
            {
                devAddr = int.Parse(addr, System.Globalization.NumberStyles.HexNumber);
            }

            CommandFile = t;
        }

        /// <summary>
        /// Construct a file
        /// </summary>
        /// <param name="t">The file to read commands from</param>
        /// <param name="devString">The IIC device address</param>
        public I2CCommandFile(TextReader t, string devString)
        {
            // This overload does not chain to this(), so it creates output itself and never reads
            // PPSI2C. A null devString keeps 0x36; otherwise the string is parsed as hex, so "1b"
            // gives 27.
            output = new StringBuilder();

            if (devString != null)
            {
                devAddr = int.Parse(devString, System.Globalization.NumberStyles.HexNumber);
            }

            CommandFile = t;
        }

        /// <summary>
        /// Get/Set the file containing the commands
        /// </summary>
        public TextReader CommandFile
        {
            get
            {
                return fileText;
            }
            set
            {
                fileText = value;
            }
        }

        /// <summary>
        /// Contents of output from I2C commands
        /// </summary>
        public string Output
        {
            get
            {
                // Returns a snapshot of the log text; later Execute calls do not change a string
                // already returned.
                return output.ToString();
            }
        }

        /// <summary>
        /// Execute the commands
        /// </summary>
        public void Execute()
        {
            // One transport serves every write of this run, and a new one is created on each
            // Execute call.
            PMBus_Transport ppsTransport = new PMBus_Transport();
            string dataLine;

            // Each line is matched on its own, so a command cannot span lines, and ^ and $ in the
            // patterns anchor within that one line.
            while ((dataLine = CommandFile.ReadLine()) != null)
            {
                // Check for X command
                Match xCmdMatch = xCmd.Match(dataLine);
                // The X form is 'X', exactly two hex digits of address, then one or more two-digit
                // hex bytes with optional whitespace, then end of line or a '!' comment. "X1A 00
                // FF ! init" writes 00 FF to 0x1A. "X1A 00 zz" fails because only '!' or the line
                // end may follow the data. A lowercase 'x' is not accepted.
                if (xCmdMatch.Success)
                {
                    // The address group always holds two hex digits, so byte.Parse stays within
                    // 0x00 to 0xFF.
                    byte iicDevAddr = byte.Parse(xCmdMatch.Groups["address"].ToString(),
                                 System.Globalization.NumberStyles.HexNumber);
                    string dataBytes = xCmdMatch.Groups["data"].ToString();

                    // Convert data to byte array firs: each two-digit pair is a byte, with or
                    // without whitespace between pairs.
                    string[] splitBytes = Regex.Matches(dataBytes, "[a-fA-F0-9]{2}").Cast<Match>().Select(m => m.Value).ToArray();
                    // One byte per pair. Whitespace captured with the data is ignored by the pair
                    // scan, so "00 01 " and "0001" both give {0x00, 0x01}.
                    byte[] dataList = new byte[splitBytes.Length];

                    // Convert bytes to ints
                    for (int i = 0; i < splitBytes.Length; i++)
                    {
                        dataList[i] = byte.Parse(splitBytes[i], System.Globalization.NumberStyles.HexNumber);
                    }

                    // Casting devAddr to byte keeps its low 8 bits, so 0x136 would be sent as
                    // 0x36. The string the transport returns is only logged, not checked.
                    string result = ppsTransport.WriteIICData((byte)devAddr, iicDevAddr, dataList.Length, dataList);

                    StringBuilder val = new StringBuilder();

                    // Rebuilds the byte text from the pairs, each with a leading space, so "0001"
                    // is logged as " 00 01".
                    for (int i = 0; i < splitBytes.Length; i++)
                    {
                        val.AppendFormat(" {0}", splitBytes[i]);
                    }

                    // The address is printed in lowercase hex without padding, so 0x0A appears as
                    // "0xa". The transport result ends the line.
                    output.AppendFormat("Writing I²C(0x{0:x}): {1} ... {2}\r\n", iicDevAddr, val.ToString(), result);

                    // Ends work on this line, so no line is ever handled by two patterns.
                    continue;
                }

                // Check for D command
                Match dCmdMatch = dCmd.Match(dataLine);
                // The D form is 'D', optional whitespace and decimal digits, then end of line or a
                // '!' comment, so "D 2 ! settle" waits 2 seconds.
                if (dCmdMatch.Success)
                {
                    // The group holds only digits, so the value is never negative. A number too
                    // large for an int makes int.Parse throw.
                    int delay = int.Parse(dCmdMatch.Groups["delay"].ToString(),
                                 System.Globalization.NumberStyles.Integer);
                    output.AppendFormat("Delay {0} seconds\r\n", delay);
                    // Seconds are converted to milliseconds, so 3 becomes 3000, and the calling
                    // thread is blocked for the whole delay.
                    Thread.Sleep(delay*1000);
                    continue;
                }

                // Check for 01: command
                Match ini01CmdMatch = ini01Cmd.Match(dataLine);
                // The 01 form is '01', a two-hex-digit address and exactly one two-hex-digit byte,
                // with optional whitespace between them. Any text may follow, so "01 02 03 04"
                // still matches and writes only 03 to 0x02.
                if (ini01CmdMatch.Success)
                {
                    byte iicDevAddr = byte.Parse(ini01CmdMatch.Groups["address"].ToString(),
                                 System.Globalization.NumberStyles.HexNumber);
                    byte dataBytes = byte.Parse(ini01CmdMatch.Groups["data"].ToString(),
                                 System.Globalization.NumberStyles.HexNumber);
                    // This write always carries exactly one byte.
                    byte[] dataList = new byte[1];
                    dataList[0] = dataBytes;

                    string result = ppsTransport.WriteIICData((byte)devAddr, iicDevAddr, dataList.Length, dataList);

                    StringBuilder val = new StringBuilder();
                    val.AppendFormat(" {0}", ini01CmdMatch.Groups["data"].ToString());
                    output.AppendFormat("Writing I²C(0x{0:x}): {1} ... {2}\r\n", iicDevAddr, val.ToString(), result);

                    continue;
                }

                // Check for 02: command
                Match ini02CmdMatch = ini02Cmd.Match(dataLine);
                // The 02 form is '02', a two-hex-digit address, then one or more two-digit hex
                // bytes; as with 01, text may follow. "02 03 04 05" writes 04 05 to 0x03.
                if (ini02CmdMatch.Success)
                {
                    byte iicDevAddr = byte.Parse(ini02CmdMatch.Groups["address"].ToString(),
                                 System.Globalization.NumberStyles.HexNumber);
                    string dataBytes = ini02CmdMatch.Groups["data"].ToString();

                    // Convert data to byte array firs: each two-digit pair is a byte, as in the X
                    // branch.
                    string[] splitBytes = Regex.Matches(dataBytes, "[a-fA-F0-9]{2}").Cast<Match>().Select(m => m.Value).ToArray();
                    // Same pair split as the X branch, so byte order follows the line.
                    byte[] dataList = new byte[splitBytes.Length];

                    // Convert bytes to ints
                    for (int i = 0; i < splitBytes.Length; i++)
                    {
                        dataList[i] = byte.Parse(splitBytes[i], System.Globalization.NumberStyles.HexNumber);
                    }

                    string result = ppsTransport.WriteIICData((byte)devAddr, iicDevAddr, dataList.Length, dataList);

                    StringBuilder val = new StringBuilder();

                    for (int i = 0; i < splitBytes.Length; i++)
                    {
                        val.AppendFormat(" {0}", splitBytes[i]);
                    }

                    output.AppendFormat("Writing I²C(0x{0:x}): {1} ... {2}\r\n", iicDevAddr, val.ToString(), result);

                    continue;
                }

                // If control reaches here then the command wasn't matched
            }
        }

        // Regular expression to extract X command
        static private Regex xCmd = new Regex(@"
            ^
            X(?<address>[a-fA-F0-9]{2})
            \s*
            (?<data>([a-fA-F0-9]{2}\s*)+)
            (!.*|$)
            ", RegexOptions.Multiline 
              | RegexOptions.Compiled
              | RegexOptions.IgnorePatternWhitespace );

        // Regular expression to extract D (delay) command
        static private Regex dCmd = new Regex(@"
            ^
            D\s*(?<delay>[0-9]+)
            \s*(!.*|$)
            ", RegexOptions.Multiline
              | RegexOptions.Compiled
              | RegexOptions.IgnorePatternWhitespace);

        // Regular expression to extract 01 subsystem command
        static private Regex ini01Cmd = new Regex(@"
            ^
            01
            \s*
            (?<address>[a-fA-F0-9]{2})
            \s*
            (?<data>[a-fA-F0-9]{2})
             \s*
            (.*|$)
            ", RegexOptions.Multiline
              | RegexOptions.Compiled
              | RegexOptions.IgnorePatternWhitespace);

        // Regular expression to extract 02 subsystem command
        static private Regex ini02Cmd = new Regex(@"
            ^
            02
            \s*
            (?<address>[a-fA-F0-9]{2})
            \s*
            (?<data>([a-fA-F0-9]{2}\s*)+)
             \s*
            (.*|$)
            ", RegexOptions.Multiline
              | RegexOptions.Compiled
              | RegexOptions.IgnorePatternWhitespace);

        /// <summary>
        /// Tests to check regular expressions match correctly
        /// </summary>
        [TestFixture]
        public class I2CCommandTestFixture
        {

            public void Init()
            {
            }

            /// <summary>
            /// The data group keeps the inner spaces, "00 01 02 03", and the pair scan in Execute
            /// then splits it into bytes.
            /// </summary>
            [Test]
            public void Match1()
            {
                string xCmd = "X00 00 01 02 03";
                Match m = I2CCommandFile.xCmd.Match(xCmd);

                Assert.IsTrue(m.Success);
                Assert.AreEqual("00", m.Groups["address"].ToString());
                Assert.AreEqual("00 01 02 03", m.Groups["data"].ToString());
            }

            /// <summary>
            /// In "01 02 03" the leading 01 is the command, so 02 is the address and 03 is the
            /// single data byte.
            /// </summary>
            [Test]
            public void Match2()
            {
                string otherCmd = "01 02 03";
                Match m = I2CCommandFile.ini01Cmd.Match(otherCmd);

                Assert.IsTrue(m.Success);
                Assert.AreEqual("02", m.Groups["address"].ToString());
                Assert.AreEqual("03", m.Groups["data"].ToString());
            }

            [Test]
            public void Match3()
            {
                string otherCmd = "02 03 04 05 06 07 08";
                Match m = I2CCommandFile.ini02Cmd.Match(otherCmd);

                Assert.IsTrue(m.Success);
                Assert.AreEqual("03", m.Groups["address"].ToString());
                Assert.AreEqual("04 05 06 07 08", m.Groups["data"].ToString());
            }

            /// <summary>
            /// With the one-digit address "0", a space sits where the second hex digit must be, so
            /// the X pattern fails.
            /// </summary>
            [Test]
            public void FailMatch1()
            {
                string xCmd = "X0 00 01 02 03";
                Match m = I2CCommandFile.xCmd.Match(xCmd);

                Assert.IsFalse(m.Success);
            }

            /// <summary>
            /// The line starts with "00", which neither the 01 nor the 02 prefix accepts, so lines
            /// of this shape are skipped by Execute.
            /// </summary>
            [Test]
            public void FailMatch2()
            {
                string other = "00 01 (Below) Biquad2 Coeff";
                Match m = I2CCommandFile.ini01Cmd.Match(other);

                Assert.IsFalse(m.Success);
                m = I2CCommandFile.ini02Cmd.Match(other);
                Assert.IsFalse(m.Success);
            }

            /// <summary>
            /// The 02 pattern needs a literal 02 at the line start, so this 01 line fails even
            /// though its address and byte are valid.
            /// </summary>
            [Test]
            public void FailMatch3()
            {
                string otherCmd = "01 02 03";
                Match m = I2CCommandFile.ini02Cmd.Match(otherCmd);

                Assert.IsFalse(m.Success);
            }

            /// <summary>
            /// Likewise the 01 pattern rejects a 02 line, so the two forms never overlap in
            /// Execute.
            /// </summary>
            [Test]
            public void FailMatch4()
            {
                string otherCmd = "02 03 04 05 06";
                Match m = I2CCommandFile.ini01Cmd.Match(otherCmd);

                Assert.IsFalse(m.Success);
            }
        }

    }
}
