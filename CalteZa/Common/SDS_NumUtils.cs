using System;
using NUnit.Framework;

namespace CalteZa.Common
{
    /// <summary>
    /// Static class that provides common numeric interpretation utilities.
    /// </summary>
    public sealed class SDS_NumUtils
    {
        /// <summary>
        /// Default private constructor.
        /// </summary>
        private SDS_NumUtils()
        {
        }


        /// <summary>
        /// Attempts to convert the string provided to an integer.
        /// </summary>
        /// <param name="s">The string containing the integer.</param>
        /// <param name="result">Out param - the convert value if success.</param>
        /// <returns>True if conversion was successful.</returns>
        public static bool TryParseInt(string s, out int result)
        {
            // Allow +/- sign but not arbitrary parenthesis.
            int i;
            // NumberStyles.Integer allows surrounding white space and a leading sign. Invariant
            // info keeps the sign characters the same in every culture. Overflow makes TryParse
            // return false with 0. Example: "  5000000000" fails.
            bool retbool = int.TryParse(s, System.Globalization.NumberStyles.Integer, System.Globalization.NumberFormatInfo.InvariantInfo, out i);
            if ((i > Int32.MaxValue) || (i < Int32.MinValue)) { result = 0; retbool = false; }
            result = i;
            return retbool;
        }

        /// <summary>
        /// Attempts to convert the string provided to an integer.
        /// </summary>
        /// <param name="s">The string containing the integer.</param>
        /// <param name="result">Out param - the convert value if success.</param>
        /// <returns>True if conversion was successful.</returns>
        public static bool TryParseInt(string s, out long result)
        {
            // Allow +/- sign but not arbitrary parenthesis.
            long i;
            bool retbool = long.TryParse(s, System.Globalization.NumberStyles.Integer, System.Globalization.NumberFormatInfo.InvariantInfo, out i);
            if ((i > Int64.MaxValue) || (i < Int64.MinValue)) { result = 0; retbool = false; }
            result = i;
            return retbool;
        }


        /// <summary>
        /// Attempts to convert the string provided to an integer.
        /// </summary>
        /// <param name="s">The string containing the integer.</param>
        /// <param name="result">Out param - the convert value if success.</param>
        /// <returns>True if conversion was successful.</returns>
        public static bool TryParseInt(string s, out short result)
        {
            // Allow +/- sign but not arbitrary parenthesis.
            short i;
            bool retbool = Int16.TryParse(s, System.Globalization.NumberStyles.Integer, System.Globalization.NumberFormatInfo.InvariantInfo, out i);
            if ((i > Int16.MaxValue) || (i < Int16.MinValue)) { result = 0; retbool = false; }
            result = i;
            return retbool;
        }

        /// <summary>
        /// Attempts to convert the string provided to an integer.
        /// </summary>
        /// <param name="s">The string containing the integer.</param>
        /// <param name="result">Out param - the convert value if success.</param>
        /// <returns>True if conversion was successful.</returns>
        public static bool TryParseInt(string s, out sbyte result)
        {
            // Allow +/- sign but not arbitrary parenthesis.
            sbyte i;
            bool retbool = SByte.TryParse(s, System.Globalization.NumberStyles.Integer, System.Globalization.NumberFormatInfo.InvariantInfo, out i);
            if ((i > SByte.MaxValue) || (i < SByte.MinValue)) { result = 0; retbool = false; }
            result = i;
            return retbool;
        }

        /// <summary>
        /// Attempts to convert the string provided to an integer from hex.
        /// </summary>
        /// <param name="s">The string containing the integer.</param>
        /// <param name="result">Out param - the convert value if success.</param>
        /// <returns>True if conversion was successful.</returns>
        public static bool TryParseHex(string s, out int result)
        {
            // Every "0x" is removed, not just a prefix, because HexNumber accepts neither a prefix
            // nor a sign. Example: "0x1Ba" becomes "1Ba", which is 442.
            string hexString = s.Replace("0x", string.Empty);
            result = 0;

            int n;
            // HexNumber allows surrounding white space. Eight hex digits fill all 32 bits, so
            // "FFFFFFFF" gives -1 rather than failing, while nine digits overflow and fail.
            if (int.TryParse(hexString, System.Globalization.NumberStyles.HexNumber, System.Globalization.NumberFormatInfo.InvariantInfo, out n))
            {
                // The second parse uses the current culture, but hex digits give the same value as
                // the invariant check above.
                result = int.Parse(hexString, System.Globalization.NumberStyles.HexNumber);
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Attempts to convert the string provided to an integer from hex.
        /// </summary>
        /// <param name="s">The string containing the integer.</param>
        /// <param name="result">Out param - the convert value if success.</param>
        /// <returns>True if conversion was successful.</returns>
        public static bool TryParseHex(string s, out long result)
        {
            string hexString = s.Replace("0x", string.Empty);
            result = 0;

            long n;
            // Sixteen hex digits fill the 64 bits, so "FFFFFFFFFFFFFFFF" gives -1.
            if (Int64.TryParse(hexString, System.Globalization.NumberStyles.HexNumber, System.Globalization.NumberFormatInfo.InvariantInfo, out n))
            {
                result = long.Parse(hexString, System.Globalization.NumberStyles.HexNumber);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Attempts to convert the string provided to an integer from hex.
        /// </summary>
        /// <param name="s">The string containing the integer.</param>
        /// <param name="result">Out param - the convert value if success.</param>
        /// <returns>True if conversion was successful.</returns>
        public static bool TryParseHex(string s, out short result)
        {
            string hexString = s.Replace("0x", string.Empty);
            result = 0;

            short n;
            // Four hex digits fill the 16 bits, so "FFFF" gives -1 and "8000" gives -32768.
            if (short.TryParse(hexString, System.Globalization.NumberStyles.HexNumber, System.Globalization.NumberFormatInfo.InvariantInfo, out n))
            {
                result = short.Parse(hexString, System.Globalization.NumberStyles.HexNumber);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Attempts to convert the string provided to an integer from hex.
        /// </summary>
        /// <param name="s">The string containing the integer.</param>
        /// <param name="result">Out param - the convert value if success.</param>
        /// <returns>True if conversion was successful.</returns>
        public static bool TryParseHex(string s, out sbyte result)
        {
            string hexString = s.Replace("0x", string.Empty);
            result = 0;

            sbyte n;
            // Two hex digits fill the 8 bits, so "80" gives -128 and "FF" gives -1.
            if (sbyte.TryParse(hexString, System.Globalization.NumberStyles.HexNumber, System.Globalization.NumberFormatInfo.InvariantInfo, out n))
            {
                result = sbyte.Parse(hexString, System.Globalization.NumberStyles.HexNumber);
                return true;
            }
            else
            {
                return false;
            }
        }

        #region Class to be auto-inferred

        /// <summary>
        /// Attempts to convert the string provided to an integer using its format to infer decimal or hex.
        /// </summary>
        /// <param name="s">The string containing the integer.</param>
        /// <param name="result">Out param - the convert value if success.</param>
        /// <returns>True if conversion was successful.</returns>
        public static bool TryParseIntOrHex(string s, out int result)
        {
            // Only a lowercase "0x" after leading white space selects hex. "0X10" goes to the
            // decimal parser and fails. Text without the prefix is treated as decimal, so
            // "deadbeef" fails.
            if (s.TrimStart().IndexOf("0x") == 0)
            {
                return TryParseHex(s, out result);
            }
            else
            {
                return TryParseInt(s, out result);
            }
        }

        /// <summary>
        /// Attempts to convert the string provided to an integer using its format to infer decimal or hex.
        /// </summary>
        /// <param name="s">The string containing the integer.</param>
        /// <param name="result">Out param - the convert value if success.</param>
        /// <returns>True if conversion was successful.</returns>
        public static bool TryParseIntOrHex(string s, out long result)
        {
            if (s.TrimStart().IndexOf("0x") == 0)
            {
                return TryParseHex(s, out result);
            }
            else
            {
                return TryParseInt(s, out result);
            }
        }

        /// <summary>
        /// Attempts to convert the string provided to an integer using its format to infer decimal or hex.
        /// </summary>
        /// <param name="s">The string containing the integer.</param>
        /// <param name="result">Out param - the convert value if success.</param>
        /// <returns>True if conversion was successful.</returns>
        public static bool TryParseIntOrHex(string s, out short result)
        {
            if (s.TrimStart().IndexOf("0x") == 0)
            {
                return TryParseHex(s, out result);
            }
            else
            {
                return TryParseInt(s, out result);
            }
        }

        /// <summary>
        /// Attempts to convert the string provided to an integer using its format to infer decimal or hex.
        /// </summary>
        /// <param name="s">The string containing the integer.</param>
        /// <param name="result">Out param - the convert value if success.</param>
        /// <returns>True if conversion was successful.</returns>
        public static bool TryParseIntOrHex(string s, out sbyte result)
        {
            if (s.TrimStart().IndexOf("0x") == 0)
            {
                return TryParseHex(s, out result);
            }
            else
            {
                return TryParseInt(s, out result);
            }
        }
        #endregion




        /// <summary>
        /// Test fixture for SDS_NumUtils for NUnit.
        /// </summary>
        [TestFixture]
        public class SDS_NumUtilsTestFixture
        {
            [SetUp]
            public void Init()
            {
            }

            /// <summary>
            /// Parse a simple integer.
            /// </summary>
            [Test]
            public void ParseIntTest()
            {
                int testNum = 42;
                int testResult;

                Assert.IsTrue(SDS_NumUtils.TryParseInt(testNum.ToString(), out testResult));
                Assert.AreEqual(testNum, testResult);
            }

            /// <summary>
            /// Parse a simple hex number.
            /// </summary>
            [Test]
            public void ParseHexTest()
            {
                int testNum = 10;
                int testResult;
                // Builds "0xa".
                string testS = "0x" + testNum.ToString("x");
                Assert.IsTrue(SDS_NumUtils.TryParseHex(testS, out testResult));
                Assert.AreEqual(testNum, testResult);
            }

            /// <summary>
            /// Parse a number using the combined method, detecting hex.
            /// </summary>
            [Test]
            public void ParseHexUsingIntOrHexTest()
            {
                int testResult;
                string testS = "0x1Ba";

                Assert.IsTrue(SDS_NumUtils.TryParseIntOrHex(testS, out testResult));
                // 0x1BA = 1*256 + 11*16 + 10 = 442. Mixed-case digits are accepted.
                Assert.AreEqual(442, testResult);
            }

            /// <summary>
            /// Parse a hex number with spaces using the combined method, detecting hex.
            /// </summary>
            [Test]
            public void ParseHexUsingIntOrHexWithStartingSpacesTest()
            {
                int testResult;
                string testS = "  0x10a";

                Assert.IsTrue(SDS_NumUtils.TryParseIntOrHex(testS, out testResult));
                // 0x10a = 256 + 10 = 266. Leading spaces are allowed before the prefix.
                Assert.AreEqual(266, testResult);
            }

            /// <summary>
            /// Parse an int with a positive sign.
            /// </summary>
            [Test]
            public void ParseIntWithPlusUsingIntOrHexTest()
            {
                int testResult;
                string testS = "  +13";

                Assert.IsTrue(SDS_NumUtils.TryParseIntOrHex(testS, out testResult));
                Assert.AreEqual(13, testResult);
            }

            /// <summary>
            /// Parse an int with a negative sign.
            /// </summary>
            [Test]
            public void ParseIntWithMinusUsingIntOrHexTest()
            {
                int testResult;
                string testS = "  -99";

                Assert.IsTrue(SDS_NumUtils.TryParseIntOrHex(testS, out testResult));
                Assert.AreEqual(-99, testResult);
            }

            /// <summary>
            /// Parse a hex with spaces on both sides.
            /// </summary>
            [Test]
            public void ParseHexWithSpacesUsingIntOrHexTest()
            {
                int testResult;
                string testS = "  0xFF   ";

                Assert.IsTrue(SDS_NumUtils.TryParseIntOrHex(testS, out testResult));
                Assert.AreEqual(255, testResult);
            }

            /// <summary>
            /// Overflow the maximum signed integer.
            /// </summary>
            [Test]
            public void ParseIntOverflowTest()
            {
                int testResult;
                // This exceeds Int32.MaxValue (2147483647), so the parse fails.
                string testS = "  5000000000";

                Assert.IsFalse(SDS_NumUtils.TryParseIntOrHex(testS, out testResult));
            }

            /// <summary>
            /// Parse a bad hex number.
            /// </summary>
            [Test]
            public void ParseBadHexTest()
            {
                int testResult;
                string testS = "deadbeef";

                Assert.IsFalse(SDS_NumUtils.TryParseIntOrHex(testS, out testResult));
            }
        }
    }
}
