#define DEBUG

using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System;
using NUnit.Framework;
using System.Globalization;
using System.IO;

namespace CalteZa.Common {
    /// <summary>
    /// Works with fixed point numbers.
    /// </summary>
    [Serializable]
    [XmlInclude (typeof(DapShortFixed))]
    [XmlInclude (typeof(DapLongFixed))]
    public abstract class FixedPoint
    {
        static private readonly Regex wholeAndFraction = new Regex (@"
            ^                           # start of string
            -?                          # optional negative sign
            \d*                         # zero or more digits 
            ((\.|,)\d+)?                # optional decimal point and digit(s)
            $
            ", RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace);

        /// <summary>
        /// Constructor.
        /// </summary>
        protected FixedPoint()
        {}

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="wholeBits">The number of whole bits to use.</param>
        /// <param name="fractionBits">The number of fraction bits to use.</param>
        protected FixedPoint (int wholeBits, int fractionBits)
        {
            numWholeBits    = wholeBits;
            numFractionBits = fractionBits;
        }

        /// <summary>
        /// Constructor from string.
        /// </summary>
        /// <param name="wholeBits">The whole part for the new fixed point
        ///     object.</param>
        /// <param name="fractionBits">The fraction part for the new fixed point
        ///     object.</param>
        /// <param name="fp">The fixed point number in string format. For
        ///     example: "4.33" or "3".</param>
        protected FixedPoint (
            int wholeBits,
            int fractionBits,
            string fp) : this (wholeBits, fractionBits)
        {
            bool negative = false;

            System.Diagnostics.Debug.Assert (fp != null);

            // See if there is a negative sign
            if (fp.IndexOf ("-") >= 0)
            {
                // Negativity comes from the text rather than from the parsed whole part, because
                // "-0.5" and "-.5" have a whole part of zero that carries no sign.
                negative = true;
            }

            Match m = wholeAndFraction.Match (fp);
            if (!m.Success)
            {
                throw new ArgumentException (String.Format (
                    "Invalid fixed point number: {0}",
                    fp));
            }
            // Regular expression captures the whole number/fixed point portion
            // Now, split it
            char[] splitchars = { '.', ',' };
            string[] split = fp.Split (splitchars);
            int tempWhole;
            // An empty whole part (".5") or a bare sign ("-.75") counts as a whole part of zero.
            if (split [0] == String.Empty || split [0] == "-")
            {
                tempWhole = 0;
            }
            else
            {
                try
                {
                    tempWhole = int.Parse (split [0], CultureInfo.
                        CurrentCulture);
                }
                catch (FormatException)
                {
                    throw new ArgumentException (
                        "The whole part could not be parsed as an integer.");
                }
            }
            // Text with no separator, such as "4", gets a fraction of zero.
            string fract = split.Length < 2 ? "0" : split[1];
            int tempFraction = DecimalToFraction (fract);
            // A zero fraction needs no borrow, so "-1.0" keeps whole -1 and fraction 0.
            if (negative && tempFraction != 0)
            {
                tempWhole--;
                // For a negative number with a nonzero fraction, the whole part is moved down by
                // one and the fraction becomes its two's complement within 23 bits, so the value
                // is stored as whole + fraction/2^23 with the fraction always non-negative.
                // Example: "-1.25" parses to whole -1 and fraction 0x200000, then becomes whole -2
                // and fraction 0x600000 (6291456), which is -2 + 0.75.
                tempFraction = (int)((tempFraction ^ 0xffffffff) + 1) & 0x7fffff;
            }
            Whole    = tempWhole;
            Fraction = tempFraction;
            validate ();
        }

        /// <summary>
        /// Constructor for fixed point numbers represented as
        ///     whole part and fraction part together.
        /// </summary>
        /// <param name="wholeBits">The number of bits to the left of the
        ///     decimal point.</param>
        /// <param name="fractionBits">The number of bits to the right of the
        ///     decimal point.</param>
        /// <param name="whole">The whole number part.</param>
        /// <param name="fraction">The fraction portion following
        ///     the decimal place.</param>
        protected FixedPoint (
            int wholeBits,
            int fractionBits,
            int whole,
            int fraction) : this (wholeBits, fractionBits)
        {
            Whole = whole;
            Fraction = fraction;
            validate ();
        }

        /// <summary>
        /// Constructor from a number.
        /// </summary>
        /// <param name="wholeBits">The whole part for the new fixed point
        ///     object.</param>
        /// <param name="fractionBits">The fraction part for the new fixed point
        ///     object.</param>
        /// <param name="number">The fixed point number composite of
        ///     the whole and fraction.</param>
        protected FixedPoint (int wholeBits, int fractionBits, int number)
            : this (wholeBits, fractionBits)
        {
            // Shifting left and then arithmetically right by (32 - wholeBits - fractionBits)
            // sign-extends the packed value from its top bit, so a raw pattern with its top bit
            // set reads back as a negative whole part.
            number    = (number << (32 - wholeBits - fractionBits)) >>
                        (32 - wholeBits - fractionBits);

            // Ensure that the whole part uses the proper number of bits
            whole      = (number >> fractionBits);
            // The fraction mask keeps the low 23 bits regardless of fractionBits.
            fraction   = (number & 0x7fffff);
            validate ();
        }

        /// <summary>
        /// Constructor from a number.
        /// </summary>
        /// <param name="wholeBits">The whole part for the new fixed point
        ///     object.</param>
        /// <param name="fractionBits">The fraction part for the new fixed point
        ///     object.</param>
        /// <param name="number">The fixed point number composite of
        ///     the whole and fraction.</param>
        protected FixedPoint (int wholeBits, int fractionBits, long number)
            : this (wholeBits, fractionBits)
        {
            // Same sign extension as the int overload, done across 64 bits.
            number = (number << (64 - wholeBits - fractionBits)) >>
                     (64 - wholeBits - fractionBits);
            whole     = (int)(number >> fractionBits);
            fraction  = (int)(number & 0x7fffff);
            validate ();
        }

        /// <summary>
        /// Constructor from a number.
        /// </summary>
        /// <param name="wholeBits">The whole part for the new fixed point
        ///     object.</param>
        /// <param name="fractionBits">The fraction part for the new fixed point
        ///     object.</param>
        /// <param name="number">The fixed point number composite of
        ///     the whole and fraction.</param>
        protected FixedPoint (
            int wholeBits, int fractionBits, ulong number) : this (
                 wholeBits, fractionBits)
        {
            // No sign extension happens here, so the whole part takes the bits above fractionBits
            // as they are, cast to int.
            whole     = (int)(number >> fractionBits);
            fraction  = (int)(number & 0x7fffff);
            validate ();
        }

        /// <summary>
        /// The whole part of the fixed point object.
        /// </summary>
        /// <value>
        /// The whole part of the fixed point object.
        /// </value>
        [XmlElement ("whole")]
        public int Whole
        {
            get
            {
                return whole;
            }

            set
            {
                // Only the upper bound is checked; a negative whole part passes, and a value of
                // 2^numWholeBits or more throws, so a 5-bit whole part rejects 32.
                if (value >= Math.Pow (2, numWholeBits))
                {
                    throw new ArgumentException (
                        "Not enough bits to represent this whole number: " + value);
                }
                whole = value;
                validate_whole ();
            }
        }

        /// <summary>
        /// The fraction part of the fixed point object.
        /// </summary>
        /// <value>
        /// The fraction part of the fixed point object.
        /// </value>
        [XmlElement ("fraction")]
        public int Fraction
        {
            get
            {
                return fraction;
            }

            set
            {
                // Only the upper bound is checked; the fraction must stay below 2^numFractionBits.
                if (value >= Math.Pow (2, numFractionBits))
                {
                    throw new ArgumentException (
                        "Not enough bits to represent this fraction: " + value);
                }
                fraction = value;
                validate_fraction ();
            }
        }

        /// <summary>
        /// Convert the fixed point object to a ulong represented in fixed point
        ///     format.
        /// </summary>
        /// <returns>
        /// The bit representation of the fixed point number in formatted in a
        ///     ulong.
        /// </returns>
        public ulong ToULong ()
        {
            // A negative whole part sign-extends through the long, so the upper bits of the result
            // are all ones. Example: -1.0 with 23 fraction bits gives 0xFFFFFFFFFF800000.
            long result = Whole;
            result <<= numFractionBits;
            // The cast to uint keeps the fraction from sign-extending into the whole bits.
            result  |= (uint)Fraction;
            return (ulong)result;
        }

        /// <summary>
        /// Convert the fixed point object to a uint represented in fixed point
        ///     format.
        /// </summary>
        /// <returns>
        /// The bit representation of the fixed point number in formatted in a
        ///     uint.
        /// </returns>
        public uint ToUInt ()
        {
            // A negative whole part fills the bits above the packed width with ones in the int;
            // the mask clears them, so -1.0 with 5 whole bits gives 0xF800000.
            int result = Whole;
            result <<= numFractionBits;
            result  |= Fraction;
            return (uint)(result & (int)((1L << (numWholeBits + numFractionBits)) - 1));
        }

        /// <summary>
        /// Convert the given number into a fixed point object, using the
        ///     number of whole and fraction bits for this fixed point class.
        /// </summary>
        /// <param name="val">The fixed point number represented in a ulong.
        /// </param>
        public void FromULong (ulong val)
        {
            // Each part is read from its own bit count, and the whole part is sign-extended from
            // its top bit, so a raw negative pattern comes back as a negative whole part.
            Fraction    = (int)((long)val & ((1<<numFractionBits)-1));
            val      >>=  numFractionBits;
            Whole       = (int)(((long)val << (64 - numWholeBits)) >> (64 - numWholeBits));
        }

        /// <summary>
        /// Validate the given number of whole bits.
        /// </summary>
        protected virtual void validate_whole ()
        {}

        /// <summary>
        /// Validate the given number of fraction bits.
        /// </summary>
        protected virtual void validate_fraction ()
        {}

        /// <summary>
        /// Validate the whole and fraction parts.
        /// </summary>
        private void validate ()
        {
            validate_whole ();
            validate_fraction ();
        }

        /// <summary>
        /// Returns true if fp1 is less than fp2.
        /// </summary>
        public static bool operator < (FixedPoint fp1, FixedPoint fp2)
        {
            return (Comparison (fp1, fp2) < 0);
        }

        /// <summary>
        /// Returns true if fp1 is greater than fp2.
        /// </summary>
        public static bool operator > (FixedPoint fp1, FixedPoint fp2)
        {
            return (Comparison (fp1, fp2) > 0);
        }

        /// <summary>
        /// Returns true if fp1 and fp2 are equal.
        /// </summary>
        public static bool operator == (FixedPoint fp1, FixedPoint fp2)
        {
            if ((object)fp1 == null || (object)fp2 == null)
                return (object)fp1 == (object)fp2;
            return (Comparison (fp1, fp2) == 0);
        }

        /// <summary>
        /// Returns true if fp1 and fp2 are not equal.
        /// </summary>
        public static bool operator != (FixedPoint fp1, FixedPoint fp2)
        {
            if ((object)fp1 == null || (object)fp2 == null)
                return (object)fp1 != (object)fp2;
            return (Comparison (fp1, fp2) != 0);
        }

        /// <summary>
        /// Returns true if both hold the same value.
        /// </summary>
        public override bool Equals (object obj)
        {
            // A non-FixedPoint argument becomes null here, and the == operator gives false.
            FixedPoint fp = obj as FixedPoint;
            return (this == fp);
        }

        /// <summary>
        /// Returns true if fp1 is less than or equal to fp2.
        /// </summary>
        public static bool operator <= (FixedPoint fp1, FixedPoint fp2)
        {
            return (Comparison (fp1, fp2) <= 0);
        }

        /// <summary>
        /// Returns true if fp1 is greater than or equal to fp2.
        /// </summary>
        public static bool operator >= (FixedPoint fp1, FixedPoint fp2)
        {
            return (Comparison (fp1, fp2) >= 0);
        }

        private static int Comparison (FixedPoint fp1, FixedPoint fp2)
        {
            // Whole parts are compared first and fractions only break ties; this orders correctly
            // because a negative value keeps a non-negative fraction under a borrowed whole part.
            // Example: -3.2 is whole -4 with fraction 0.8 and -3.1 is whole -4 with fraction 0.9,
            // so -3.2 sorts lower.
            if (fp1.Whole >= fp2.Whole)
            {
                if (fp1.Whole == fp2.Whole)
                {
                    if (fp1.Fraction >= fp2.Fraction)
                    {
                        if (fp1.Fraction == fp2.Fraction)
                        {
                            return 0;
                        }
                        else if (fp1.Fraction > fp2.Fraction)
                        {
                            return 1;
                        }
                    }
                    else
                    {
                        return -1;
                    }
                }
                else if (fp1.Whole > fp2.Whole)
                {
                    return 1;
                }
            }
            else
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Returns a composite of the whole and fraction number values
        ///    as a hashcode.
        /// </summary>
        public override int GetHashCode ()
        {
            // Values with equal Whole and Fraction get equal hash codes, which matches the ==
            // comparison.
            return Whole.GetHashCode () ^ Fraction.GetHashCode ();
        }

        /// <summary>
        /// Convert the fraction to a decimal number.
        /// </summary>
        /// <returns>The fraction as a decimal number.</returns>
        private double FractionToDecimal ()
        {
            double decimalNum = 0;
            // Fraction bits are walked from the most significant down, and each set bit adds
            // 2^-power. Example: with 23 bits, a fraction of 1 adds 2^-23
            // (1.1920928955078125E-07).
            int bit = (1 << (numFractionBits-1));
            for (int power = 1; power <= numFractionBits; ++power)
            {
                if ((bit & Fraction) != 0)
                {
                    decimalNum += 1.0/Math.Pow(2, power);
                }
                bit >>= 1;
            }
            return decimalNum;
        }

        /// <summary>
        /// Convert the decimal representation (as a string) into a fraction.
        /// </summary>
        /// <param name="decimalRepresentation">A string containing the
        ///     fraction part of the original floating point number.</param>
        /// <returns>The converted decimal number as a fraction in an int.
        /// </returns>
        public int DecimalToFraction (string decimalRepresentation)
        {
            if (decimalRepresentation == null)
            {
                throw new ArgumentNullException ("decimalRepresentation");
            }
            decimal temp = decimal.Parse (decimalRepresentation, CultureInfo.
                InvariantCulture);

            // Shift the decimal representation left by the
            // number of positions needed to convert the fraction
            // to a value less than 1
            while (temp >= 1)
            {
                temp /= 10;
            }

            char[] fractionChars = decimalRepresentation.ToCharArray ();

            // We need to skip over leading zeros -- otherwise
            // we'll execute this loop too many times and miss out on
            // productive multiplications (moving to additional leading
            // zeros).
            int charPos;
            // Leading zeros are lost when the digits parse as an integer, so each one divides by
            // ten again. Example: "0625" parses to 625, becomes 0.625 and then 0.0625.
            for (charPos = 0; charPos < fractionChars.Length &&
                              fractionChars [charPos] == '0'; ++charPos)
            {
                temp /= 10;
            }

            // Now, move from D23 down to 2-NumFractionBits, converting the fraction
            // into binary by repeated subtraction of powers of two
            int fraction = 0;
            // Powers of two from 2^-1 down to 2^-numFractionBits are subtracted greedily, and each
            // one that fits sets its bit. Any remainder below the last power is dropped, so values
            // that have no exact binary form round down. Example: "0.1" gives
            // 0.099999904632568359375.
            for (int power = 1; power <= numFractionBits; ++power)
            {
                // Each power of two comes from a double cast to decimal, which makes the result
                // exact only to within a bit or two.
                decimal lim = (decimal)(1.0 / Math.Pow (2, power));
                if (temp >= lim)
                {
                    temp -= lim;
                    fraction |= 1 << (numFractionBits - power);
                }
            }

            return fraction;
        }

        /// <summary>
        /// Convert the number to a decimal string.
        /// It does this by using the numbers of bits
        ///     in the whole and fraction parts, which aren't hardcoded in this
        ///     class.
        /// </summary>
        /// <returns>The decimal decimalRepresentation of this object, as a string.
        ///     </returns>
        public override string ToString()
        {
            // Calculate the decimal equivalent from the fraction,
            // a linear scale from 0 to NumFractionBits bits
            double fract = FractionToDecimal ();
            // A zero fraction is printed as the whole part, the invariant decimal separator and
            // "0", so -1 prints as "-1.0" in every culture, like the values with a fraction.
            if (fract == 0)
            {
                return whole.ToString (CultureInfo.InvariantCulture) + 
                    CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator + "0";
            }
            else
            {
                // Adding a non-negative fraction to the borrowed whole part gives back the signed
                // value. Example: -2 + 0.75 prints as "-1.25".
                double fpnum = whole + fract;
                // DoubleConverter.ToExactString prints every digit of the double, which shows all
                // the fraction bits without rounding.
                string result = DoubleConverter.ToExactString (fpnum);
                return result;
            }
        }

        /// <summary>
        /// The whole part of the fixed point object.
        /// </summary>
        private int whole;

        /// <summary>
        /// The fraction part of the fixed point object.
        /// </summary>
        private int fraction;

        /// <summary>
        /// The number of whole bits the fixed point object has.
        /// </summary>
        private int numWholeBits;

        /// <summary>
        /// The number of fraction bits the fixed point object has.
        /// </summary>
        private int numFractionBits;

        [TestFixture]
        public class DapFixedPointTestFixture
        {
            private DapShortFixed shortFp;
            private DapLongFixed longFp;

            [SetUp]
            public void Init()
            {
                shortFp = new DapShortFixed();
                longFp  = new DapLongFixed();
            }

            [Test]
            public void TestToString ()
            {
                shortFp.Whole    = 1;
                // 5242880 is 0x500000, which is 0.625 in 23 fraction bits.
                shortFp.Fraction = 5242880;
                longFp.Whole     = 1234567;
                longFp.Fraction  = 5242880;
                Assert.AreEqual ("1.625", shortFp.ToString());
                Assert.AreEqual ("1234567.625", longFp.ToString());
            }

            [Test]
            public void TestToString2 ()
            {
                longFp.Whole    = 1234567;
                longFp.Fraction = 5767168;
                Assert.AreEqual ("1234567.6875", longFp.ToString());
            }

            [Test]
            public void TestConstructorAndToString ()
            {
                shortFp = new DapShortFixed (1, 5242880);
                Assert.AreEqual ("1.625", shortFp.ToString());
            }

            [Test]
            public void ConstructFromString ()
            {
                shortFp = new DapShortFixed ("1.0625");
                Assert.AreEqual ("1.0625", shortFp.ToString());
            }

            [Test]
            public void PointOneBug ()
            {
                shortFp = new DapShortFixed ("0.1");
                // 0.1 has no exact binary form, so greedy conversion keeps the largest 23-bit
                // value that does not exceed it.
                Assert.AreEqual ("0.099999904632568359375", shortFp.ToString());
            }

            [Test]
            public void NoLeadingZeroBug()
            {
                shortFp = new DapShortFixed (".5");
                Assert.AreEqual ("0.5", shortFp.ToString());
            }

            [Test]
            public void OnlyIntegerPart()
            {
                longFp = new DapLongFixed ("4");
                Assert.AreEqual ("4.0", longFp.ToString());
            }

            [Test]
            [ExpectedException (typeof(ArgumentException))]
            public void TooBigForShort()
            {
                shortFp.Whole = 32;
            }

            [Test]
            public void ConvertToInt()
            {
                DapShortFixed fp1 = new DapShortFixed("1.0");
                DapShortFixed fp2 = new DapShortFixed("1.5");
                DapShortFixed fp3 = new DapShortFixed("0.5");
                DapShortFixed fp4 = new DapShortFixed("-1.0");
                DapShortFixed fp5 = new DapShortFixed("-1.5");
                DapShortFixed fp6 = new DapShortFixed("-0.5");
                DapShortFixed fp7 = new DapShortFixed("-0.25");
                DapShortFixed fp8 = new DapShortFixed("-1.25");

                uint val1 = fp1.ToUInt();
                uint val2 = fp2.ToUInt();
                uint val3 = fp3.ToUInt();
                uint val4 = fp4.ToUInt();
                uint val5 = fp5.ToUInt();
                uint val6 = fp6.ToUInt();
                uint val7 = fp7.ToUInt();
                uint val8 = fp8.ToUInt();

                Assert.AreEqual (8388608u, val1);
                Assert.AreEqual (12582912u, val2);
                Assert.AreEqual (4194304u, val3);
                // -1.0 with 5 whole bits and 23 fraction bits gives 0xF800000 in the low 28 bits;
                // the assert expects that value, not a sign-extended uint.
                Assert.AreEqual (260046848u, val4);
                Assert.AreEqual (255852544u, val5);
                Assert.AreEqual (264241152u, val6);
                Assert.AreEqual (266338304u, val7);
                Assert.AreEqual (257949696u, val8);
            }

            [Test]
            public void ConvertToLong()
            {
                DapLongFixed fp1 = new DapLongFixed("1.0");
                DapLongFixed fp2 = new DapLongFixed("1.5");
                DapLongFixed fp3 = new DapLongFixed("0.5");
                DapLongFixed fp4 = new DapLongFixed("-1.0");
                DapLongFixed fp5 = new DapLongFixed("-1.5");
                DapLongFixed fp6 = new DapLongFixed("-0.5");

                ulong val1 = fp1.ToULong();
                ulong val2 = fp2.ToULong();
                ulong val3 = fp3.ToULong();
                ulong val4 = fp4.ToULong();
                ulong val5 = fp5.ToULong();
                ulong val6 = fp6.ToULong();

                Assert.AreEqual(8388608ul, val1);
                Assert.AreEqual(12582912ul, val2);
                Assert.AreEqual(4194304ul, val3);
                // ToULong sign-extends a negative whole part through all 64 bits.
                Assert.AreEqual(18446744073701163008ul, val4);
                Assert.AreEqual(18446744073696968704ul, val5);
                Assert.AreEqual(18446744073705357312ul, val6);
            }

            [Test]
            [ExpectedException (typeof(ArgumentException))]
            public void TooBigForLong()
            {
                // 2^25 is the first whole value too large for DapLongFixed.
                longFp.Whole = (int)Math.Pow (2, 25);
            }

            [Test]
            public void ComparisonOperators ()
            {
                DapShortFixed fp1 = new DapShortFixed ("15.1");
                DapShortFixed fp2 = new DapShortFixed ("3.2");

                Assert.IsFalse (fp1 < fp2);
                Assert.IsFalse (fp1 == fp2);
            }

            [Test]
            public void CompareNegatives ()
            {
                DapShortFixed fp1 = new DapShortFixed ("-3.1");
                DapShortFixed fp2 = new DapShortFixed ("-3.2");

                Assert.IsFalse (fp1 < fp2);
                Assert.IsTrue (fp2 < fp1);
                Assert.IsFalse (fp1 == fp2);
            }

            [Test]
            public void CompareNegativesNoWhole ()
            {
                // "-.79" borrows to whole -1 with fraction near 0.21, and "-0.2" borrows to whole
                // -1 with fraction 0.8, so the first compares lower.
                DapShortFixed fp1 = new DapShortFixed ("-.79");
                DapShortFixed fp2 = new DapShortFixed ("-0.2");

                Assert.IsTrue (fp1 < fp2);
                Assert.IsFalse (fp1 == fp2);
            }

            [Test]
            public void CompareOrEqual()
            {
                DapShortFixed fp1 = new DapShortFixed("-.79");
                DapShortFixed fp2 = new DapShortFixed("-0.2");
                DapShortFixed fp3 = new DapShortFixed("-0.20");

                Assert.IsTrue(fp1 <= fp2);
                Assert.IsTrue(fp2 <= fp3);
                Assert.IsTrue(fp3 <= fp2);
                Assert.IsTrue(fp2 >= fp3);
                Assert.IsTrue(fp3 >= fp2);
                Assert.IsTrue(fp3 == fp2);
            }

            [Test]
            [ExpectedException (typeof(ArgumentException))]
            public void BadDataToConstructor ()
            {
                // The regex rejects "16.a1" before any parsing, so the constructor throws
                // ArgumentException.
                DapShortFixed fp3 = new DapShortFixed ("16.a1");
                DapShortFixed fp4 = new DapShortFixed ("23");
                if (fp3 == fp4)
                {
                }
            }

            [Test]
            public void NegativeNumberNoFraction ()
            {
                DapShortFixed fp = new DapShortFixed ("-1.0");
                Assert.AreEqual ("-1.0", fp.ToString());
                Assert.AreEqual (-1, fp.Whole);
                Assert.AreEqual (0, fp.Fraction);
                Assert.AreEqual (260046848u, fp.ToUInt());
            }

            [Test]
            public void NegativeNumberSimpleFraction ()
            {
                DapShortFixed fp = new DapShortFixed ("-1.25");
                Assert.AreEqual ("-1.25", fp.ToString());
                // -1.25 is kept as -2 + 0.75, and 0.75 in 23 bits is 6291456.
                Assert.AreEqual (-2, fp.Whole);
                Assert.AreEqual (6291456, fp.Fraction);
            }

            [Test]
            public void NegativeNumberComplexFraction ()
            {
                DapShortFixed fp = new DapShortFixed ("-1.875");
                Assert.AreEqual ("-1.875", fp.ToString());
                Assert.AreEqual (-2, fp.Whole);
                // -1.875 is kept as -2 + 0.125, and 0.125 in 23 bits is 1048576.
                Assert.AreEqual (1048576, fp.Fraction);
            }

            [Test]
            public void NegativeNumberNoZero ()
            {
                DapShortFixed fp = new DapShortFixed ("-.75");
                Assert.AreEqual ("-0.75", fp.ToString());
                // -.75 is kept as -1 + 0.25, and 0.25 in 23 bits is 2097152.
                Assert.AreEqual (-1, fp.Whole);
                Assert.AreEqual (2097152, fp.Fraction);
            }

            [Test]
            public void XmlSDShort()
            {
                shortFp.Whole = 1;
                shortFp.Fraction = 5242880;
                string fname = "shortfixed.xml";
                XmlSerializer serializer = new XmlSerializer (typeof(DapShortFixed));
                TextWriter writer = new StreamWriter (fname);
                serializer.Serialize (writer, shortFp);
                writer.Close ();
                FileStream inFile = new FileStream (fname, FileMode.Open);
                DapShortFixed newFp = (DapShortFixed)serializer.Deserialize (inFile);
                inFile.Close ();
                Assert.AreEqual (shortFp.ToString (), newFp.ToString ());
            }

            [Test]
            public void XmlSDLong ()
            {
                longFp.Whole = 1;
                longFp.Fraction = 5242880;
                string fname = "longfixed.xml";
                XmlSerializer serializer = new XmlSerializer (typeof(DapLongFixed));
                TextWriter writer = new StreamWriter (fname);
                serializer.Serialize (writer, longFp);
                writer.Close ();
                FileStream inFile = new FileStream (fname, FileMode.Open);
                DapLongFixed newFp = (DapLongFixed)serializer.Deserialize (inFile);
                inFile.Close ();
                Assert.AreEqual (longFp.ToString (), newFp.ToString ());
            }

            [Test]
            public void XmlAbstract ()
            {
                longFp.Whole = 1;
                longFp.Fraction = 5242880;
                string fname = "abstract.xml";
                // The XmlInclude attributes on FixedPoint let a serializer for the abstract type
                // write and read DapLongFixed.
                XmlSerializer serializer = new XmlSerializer (typeof(FixedPoint));
                TextWriter writer = new StreamWriter (fname);
                serializer.Serialize (writer, longFp);
                writer.Close ();
                FileStream inFile = new FileStream (fname, FileMode.Open);
                DapLongFixed newFp = (DapLongFixed)serializer.Deserialize (inFile);
                inFile.Close ();
                Assert.AreEqual (longFp.ToString (), newFp.ToString ());
            }

            [Test]
            public void RoundTrip1()
            {
                // test fraction calculations
                shortFp.whole = 0;
                shortFp.fraction = 354;
                string str = shortFp.ToString();
                DapShortFixed fp2 = new DapShortFixed(str);
                Assert.AreEqual(shortFp.Whole, fp2.Whole);
                Assert.AreEqual(shortFp.Fraction, fp2.Fraction);

                // test negative numbers
                shortFp.whole = -1;
                shortFp.fraction = 216770;
                str = shortFp.ToString();
                fp2 = new DapShortFixed(str);
                Assert.AreEqual(shortFp.Whole, fp2.Whole);
                // Decimal-to-fraction conversion is accurate only to within two units of the last
                // fraction bit, so round trips of irregular fractions allow that error.
                Assert.IsTrue(Math.Abs(shortFp.Fraction - fp2.Fraction) <= 2);

                // The conversion from decimal to fraction is only accurate
                // within 1 or 2 bits so we test the strange numbers with an
                // error of two allowed.
                shortFp.whole = -2;
                shortFp.fraction = 217479;
                str = shortFp.ToString();
                fp2 = new DapShortFixed(str);
                Assert.AreEqual(shortFp.Whole, fp2.Whole);
                Assert.IsTrue(Math.Abs(shortFp.Fraction - fp2.Fraction) <= 2);
            }

            [Test]
            public void ConvertToFixedPoint()
            {
                NumberFormatInfo nf = new CultureInfo("en-US",false).NumberFormat;
                nf.NumberDecimalDigits = 20;
                DapShortFixed fp = new DapShortFixed();

                fp.whole = 0;
                fp.fraction = 354;
                Console.WriteLine(string.Format("{0:X2}.{1:X6} = {2}", fp.whole, fp.fraction, fp));

                fp.whole = 0;
                fp.fraction = 709;
                Console.WriteLine(string.Format("{0:X2}.{1:X6} = {2}", fp.whole, fp.fraction, fp));

                fp.whole = 0;
                fp.fraction = 354;
                Console.WriteLine(string.Format("{0:X2}.{1:X6} = {2}", fp.whole, fp.fraction, fp));

                fp.whole = 1;
                fp.fraction = 8170419;
                Console.WriteLine(string.Format("{0:X2}.{1:X6} = {2}", fp.whole, fp.fraction, fp));

                // negative numbers
                fp.whole = -1;
                fp.fraction = 216770;
                Console.WriteLine(string.Format("{0:X2}.{1:X6} = {2}", fp.whole, fp.fraction, fp));

                fp.whole = 0;
                fp.fraction = 8279868;
                Console.WriteLine(string.Format("{0:X2}.{1:X6} = {2}", fp.whole, fp.fraction, fp));

                fp.whole = -2;
                fp.fraction = 217479;
                Console.WriteLine(string.Format("{0:X2}.{1:X6} = {2}", fp.whole, fp.fraction, fp));

                fp.whole = 0;
                fp.fraction = 8279868;
                Console.WriteLine(string.Format("{0:X2}.{1:X6} = {2}", fp.whole, fp.fraction, fp));

                fp.whole = 1;
                fp.fraction = 8170419;
                Console.WriteLine(string.Format("{0:X2}.{1:X6} = {2}", fp.whole, fp.fraction, fp));

                fp.whole = -1;
                fp.fraction = 216770;
                Console.WriteLine(string.Format("{0:X2}.{1:X6} = {2}", fp.whole, fp.fraction, fp));
            }

            [Test]
            public void TestFractionToDecimal1()
            {
                shortFp.fraction = 1;
                double num = shortFp.FractionToDecimal();
                Assert.AreEqual((object)1.1920928955078125E-07, (object)num);
            }
        }
    }
}
