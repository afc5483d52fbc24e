/*
 * Defines a signed 48-bit fixed-point number on top of the FixedPoint base, with 25 whole bits and
 * 23 fraction bits, plus range checks, a packed-integer export, integer division, scaling by an
 * integer and its NUnit tests. The value is Whole plus Fraction/2^23, where Whole may be negative
 * and Fraction is a non-negative offset, so Whole -256 with Fraction 0x200000 reads as -255.75.
 * Both operators work on the packed integer from ToULong, whose values share the 2^23 scale. They
 * handle signs by flipping the decimal text from ToString and parsing it again. The most negative
 * value, -16777216.0, has no positive counterpart inside the range, so both operators treat its
 * 2^47 pattern as a special case.
 */
using System;
using System.Xml.Serialization;

using NUnit.Framework;

namespace CalteZa.Common
{
    /// <summary>
    /// XmlSerializer writes this type under the root element name longfp.
    /// </summary>
    [Serializable()]
    [XmlRoot(ElementName = "longfp")]
    public class DapLongFixed : FixedPoint
    {
        /// <summary>
        /// Whole is 25-bit two's complement, -2^24 to 2^24-1, so the largest value is 16777215 +
        /// 8388607/2^23, about 16777215.99999988.
        /// </summary>
        public const Int32 MaxWhole = 16777215;
        public const Int32 MaxFraction = 8388607;

        /// <summary>
        /// The smallest value is exactly -16777216.0, with Fraction 0.
        /// </summary>
        public const Int32 MinWhole = -16777216;
        /// <summary>
        /// Fraction never goes negative; the sign lives only in Whole, so on a negative number the
        /// fraction counts up toward zero from Whole.
        /// </summary>
        public const Int32 MinFraction = 0;

        /// <summary>
        /// 25 + 23 = 48 bits in all; ToLong's shift and mask and the multiply bounds rely on this
        /// split.
        /// </summary>
        private const Int32 numLongWholeBits = 25;
        private const Int32 numLongFractionBits = 23;

        #region private methods
        /// <summary>
        /// Rejects a Whole outside MinWhole..MaxWhole with ArgumentException. The message lists the
        /// whole valid range, built from two in-range instances so it prints in the same form as
        /// ToString.
        /// </summary>
        protected override void validate_whole()
        {
            if (Whole < (Int32)MinWhole || Whole > (Int32)MaxWhole)
            {
                String error_str = String.Format("Value not in the correct format. Expecting number in the range {0} to {1}.",
                    new DapLongFixed(MinWhole, 0), new DapLongFixed(MaxWhole, DapLongFixed.MaxFraction));
                throw new ArgumentException(error_str);
            }
        }

        /// <summary>
        /// Same check for Fraction, whose legal span is 0..2^23-1; the message still cites the
        /// value range, not the fraction range.
        /// </summary>
        protected override void validate_fraction()
        {
            if (Fraction < (Int32)MinFraction || Fraction > (Int32)MaxFraction)
            {
                String error_str = String.Format("Value not in the correct format. Expecting number in the range {0} to {1}.",
                    new DapLongFixed(MinWhole, 0), new DapLongFixed(MaxWhole, DapLongFixed.MaxFraction));
                throw new ArgumentException(error_str);
            }
        }
        #endregion

        #region constructors
        /// <summary>
        /// Each constructor passes the 25/23 bit split to the base, which does the parsing or
        /// unpacking; the tests show out-of-range input ending in ArgumentException.
        /// </summary>
        public DapLongFixed() : base(numLongWholeBits, numLongFractionBits) { }
        public DapLongFixed(String fp) : base(numLongWholeBits, numLongFractionBits, fp) { }

        public DapLongFixed(int whole, int fraction)
            : base(numLongWholeBits, numLongFractionBits, whole, fraction) { }

        /// <summary>
        /// Reads a packed pattern: 0x7F800000 (255 &lt;&lt; 23) gives 255.0. The tests show bits
        /// above 47 being ignored, since 0x7FFFFFFF80000000 yields -256.0.
        /// </summary>
        public DapLongFixed(Int64 number) : base(numLongWholeBits, numLongFractionBits, number) { }
        /// <summary>
        /// Reads a packed pattern that may be sign-extended to 64 bits, such as 2^64 - 2^47 for
        /// -16777216.0, as well as a bare 48-bit one.
        /// </summary>
        public DapLongFixed(UInt64 number) : base(numLongWholeBits, numLongFractionBits, number) { }

        /// <summary>
        /// Packs the value into the low 48 bits as a non-negative Int64. Unlike ToULong, a negative
        /// value is not sign-extended: Whole -255 gives 2^48 - 255*2^23 = 281472837615616, which
        /// the Int64 constructor reads back as -255.0.
        /// </summary>
        public Int64 ToLong()
        {
           // Widening before the shift keeps the 25-bit whole from overflowing 32 bits; a negative
           // Whole sign-extends here, and the mask below strips the extra high bits.
           Int64 result = (Int64)Whole;
            result <<= DapLongFixed.numLongFractionBits;
            // Fraction is below 2^23, so it fills the gap under the shifted Whole without overlap.
            result |= (UInt32)Fraction;
            result &= 0x0000FFFFFFFFFFFF;

            return result;
        }

        #endregion

        #region Mathematical Operations
        /// <summary>
        /// Integer quotient of two fixed-point values, truncated toward zero. The packed values
        /// share the 2^23 scale, so dividing them cancels it. It divides magnitudes and restores
        /// the sign at the end, so -0.9 / 0.125 = -7.2 gives -7, not -8.
        /// </summary>
        public static Int64 operator /(DapLongFixed dividend, DapLongFixed divisor)
        {
            // Only a positive divisor is allowed; zero and negatives throw
            // ArgumentOutOfRangeException.
            if (divisor <= new DapLongFixed(0))
            {
                throw new ArgumentOutOfRangeException("divisior", "Parameter must be greater than zero.");
            }

            bool dividendIsNegative = false;


            // A negative dividend is made positive by dropping the minus sign from its decimal
            // text and parsing again, so -255.75 becomes 255.75. The minimum is excluded because
            // 16777216.0 would fail the whole range check.
            if ((dividend < new DapLongFixed(0)) && (dividend != new DapLongFixed("-16777216.0")))
            {
                String dividendAsPositiveString = dividend.ToString().Replace("-", String.Empty);
                dividend = new DapLongFixed(dividendAsPositiveString);
                dividendIsNegative = true;
            }


            Int64 dividendValue;
            Int64 divisorValue;
            Int64 quotient;

            // For the minimum, its magnitude 2^24 is built as max + 1 in packed form: (16777215 <<
            // 23) + (1 << 23) = 2^47. Dividing by 0.25 (2^21 packed) gives 2^26, returned as
            // -67108864.
            if (dividend == new DapLongFixed("-16777216.0"))
            {
                DapLongFixed max = new DapLongFixed("16777215.0");
                DapLongFixed one = new DapLongFixed("1.0");
                dividendValue = (Int64)(max.ToULong() + one.ToULong());
                divisorValue = (Int64)divisor.ToULong();
                quotient = dividendValue / divisorValue;
                dividendIsNegative = true;
            }
            else
            {
                // Both values are non-negative here, so ToULong gives plain packed magnitudes and
                // the Int64 division truncates.
                dividendValue = (Int64)dividend.ToULong();
                divisorValue = (Int64)divisor.ToULong();
                quotient = dividendValue / divisorValue;
            }

            if (dividendIsNegative)
                return -quotient;
            else
                return quotient;
           
        }

        /// <summary>
        /// Scales by a whole number and returns a fixed-point value. It multiplies the packed value
        /// by the magnitude of n2 and fixes the sign afterward by editing the decimal text. For 1.5
        /// * -3: 12582912 * 3 = 37748736, read as 4.5, then flipped to -4.5.
        /// </summary>
        public static DapLongFixed operator *(DapLongFixed d1, Int64 n2)
        {
            // Records whether n2 was negative; only its magnitude takes part in the product below.
            Boolean neg = false;

            if (n2 < 0)
            {
                n2 = -n2;
                neg = true;
            }

            // ToULong sign-extends, so the cast gives the signed packed value.
            Int64 d1Value = (Int64)d1.ToULong();

            // With the sign of n2 put back, the product must lie in the range; else the packed
            // value would wrap to a wrong one.
            Int64 signedProduct = checked(d1Value * (neg ? -n2 : n2));
            // The bounds are -2^47 and 2^47 - 1, the values of MinWhole with Fraction 0 and of
            // MaxWhole with MaxFraction. The checked multiply above has already thrown
            // OverflowException if the Int64 product itself overflowed.
            if (signedProduct < ((Int64)MinWhole << numLongFractionBits) || signedProduct > ((Int64)MaxWhole << numLongFractionBits) + MaxFraction)
            {
                throw new OverflowException("The product is outside the range of the type.");
            }

            // Product with the magnitude of n2. It may have the wrong sign and is corrected below.
            // It cannot overflow, because its magnitude equals that of signedProduct, which passed
            // the range check.
            Int64 productValue = Convert.ToInt64(d1Value * n2);

            // The product is read back as a packed 48-bit pattern through the Int64 constructor.
            DapLongFixed productFp = new DapLongFixed(productValue);

            // 0x800000000000 (2^47) reads as -16777216.0, as the tests on 140737488355328 show.
            // Its magnitude does not parse. So a product that lands there, such as
            // 0.25 * -67108864, is returned as is.
            if (neg)
            {
                // the sign bit isn't true fixed point so we don't
                // have a 2's complement for the minimum value
                if (productFp != new DapLongFixed(0x800000000000))
                {
                    // A negative product, from a negative d1, loses its sign instead.
                    String productText = productFp.ToString();
                    // Flips the sign in the text: a leading minus is removed, otherwise one is
                    // prepended, and the text is parsed again. For 2.4 * -2, 4.7999999523...
                    // becomes -4.7999999523..., carrying through the truncation of 2.4 when it was
                    // stored.
                    productFp = new DapLongFixed(productText.StartsWith("-") ? productText.Substring(1) : "-" + productText);
                }
            }            

            return productFp;
        }
        #endregion

        #region Test Fixtures

        /// <summary>
        /// NUnit fixture nested in the type. Init gives each test a fresh default instance in
        /// longFp, so field changes do not carry between tests.
        /// </summary>
        [TestFixture]
        public class DapLongFixedTestFixture
        {
            DapLongFixed longFp;

            [SetUp]
            public void Init()
            {
                longFp = new DapLongFixed();
            }

            /// <summary>
            /// Parsing keeps only 23 fraction bits and drops the rest: .9999998 * 2^23 = 8388606.3
            /// becomes 8388606, printed as .99999976158.... The negative case shows that the
            /// magnitude, not the fraction field, is truncated.
            /// </summary>
            [Test]
            public void TestStringConstructor()
            {
                DapLongFixed fp = new DapLongFixed("0.0");
                Assert.AreEqual("0.0", fp.ToString());

                fp = new DapLongFixed("16777215.9999998");
                Assert.AreEqual("16777215.9999997615814208984375", fp.ToString());  // 999998 isn't exactly representable in fixed point

                fp = new DapLongFixed("-16777216.0");
                Assert.AreEqual("-16777216.0", fp.ToString());

                fp = new DapLongFixed("-16777215.12345");
                Assert.AreEqual("-16777215.12344992160797119140625", fp.ToString());
            }

            /// <summary>
            /// These four tests expect ArgumentException for text just outside the range;
            /// Assert.Fail is reached only if construction succeeds.
            /// </summary>
            [ExpectedException(typeof(ArgumentException))]
            [Test]
            public void TestString1Constructor() 
            {
                DapLongFixed fp = new DapLongFixed("16777216");
                Assert.Fail("{0} created without error", fp);
            }

            [ExpectedException(typeof(ArgumentException))]
            [Test]
            public void TestString2Constructor()
            {
                DapLongFixed fp = new DapLongFixed("-16777217");
                Assert.Fail("{0} created without error", fp);
            }

            [Test]
            [ExpectedException(typeof(ArgumentException))]
            public void TestString3Constructor()
            {
                DapLongFixed fp = new DapLongFixed("16777216.5");
                Assert.Fail("{0} created without error", fp);
            }

            [Test]
            [ExpectedException(typeof(ArgumentException))]
            public void TestString4Constructor()
            {
                DapLongFixed fp = new DapLongFixed("-16777217.75");
                Assert.Fail("{0} created without error", fp);
            }

            /// <summary>
            /// (MinWhole, MaxFraction) shows the fraction adding to a negative whole: -16777216 +
            /// 0.99999988 = -16777215.00000012.
            /// </summary>
            [Test]
            public void TestIntIntConstructor()
            {
                DapLongFixed fp = new DapLongFixed(0, 0);
                Assert.AreEqual("0.0", fp.ToString());

                fp = new DapLongFixed(MaxWhole, MaxFraction);
                Assert.AreEqual("16777215.99999988079071044921875", fp.ToString());

                fp = new DapLongFixed(MinWhole, MinFraction);
                Assert.AreEqual("-16777216.0", fp.ToString());

                fp = new DapLongFixed(MinWhole, MaxFraction);
                Assert.AreEqual("-16777215.00000011920928955078125", fp.ToString());
            }

            /// <summary>
            /// The next four tests each push one field a single step past its limit and expect
            /// ArgumentException.
            /// </summary>
            [ExpectedException(typeof(ArgumentException))]
            [Test]
            public void TestIntInt1Constructor()
            {
                DapLongFixed fp = new DapLongFixed(MaxWhole + 1, 0);
                Assert.Fail("{0} created without error", fp);
            }

            [Test]
            [ExpectedException(typeof(ArgumentException))]
            public void TestIntInt2Constructor()
            {
                DapLongFixed fp = new DapLongFixed(MinWhole - 1, 0);
                Assert.Fail("{0} created without error", fp);
            }

            [Test]
            [ExpectedException(typeof(ArgumentException))]
            public void TestIntInt3Constructor()
            {
                DapLongFixed fp = new DapLongFixed(0, MaxFraction + 1);
                Assert.Fail("{0} created without error", fp);
            }

            [Test]
            [ExpectedException(typeof(ArgumentException))]
            public void TestIntInt4Constructor()
            {
                DapLongFixed fp = new DapLongFixed(0, -1);
                Assert.Fail("{0} created without error", fp);
            }

            /// <summary>
            /// In the last case the low 48 bits, 0xFFFF80000000, shift down to a 25-bit whole of
            /// 0x1FFFF00, which as two's complement is -256.
            /// </summary>
            [Test]
            public void TestLongConstructor()
            {
                Int64 number = 0;
                DapLongFixed fp = new DapLongFixed(number);
                Assert.AreEqual("0.0", fp.ToString());

                number = 0x7F800000; //  FF.0
                fp = new DapLongFixed(number);
                Assert.AreEqual("255.0", fp.ToString());

                number = 0x7FFFFFFF80000000;
                fp = new DapLongFixed(number);
                Assert.AreEqual("-256.0", fp.ToString());
            }

            /// <summary>
            /// Checks ToLong against the Int64 constructor; the negative cases confirm that the
            /// unsigned 48-bit pattern still reads back as negative.
            /// </summary>
            [Test]
            public void TestLongRoundTrip()
            {
                longFp = new DapLongFixed();

                longFp.Whole = 0;
                longFp.Fraction = 0x100000;
                Int64 LongValue = longFp.ToLong();
                DapLongFixed testFp = new DapLongFixed(LongValue);
                Assert.AreEqual(longFp.Whole, testFp.Whole);
                Assert.AreEqual(longFp.Fraction, testFp.Fraction);
                Assert.AreEqual("0.125", testFp.ToString());

                longFp.Whole = 0xFF;
                longFp.Fraction = 0;
                LongValue = longFp.ToLong();
                testFp = new DapLongFixed(LongValue);
                Assert.AreEqual(longFp.Whole, testFp.Whole);
                Assert.AreEqual(longFp.Fraction, testFp.Fraction);
                Assert.AreEqual("255.0", testFp.ToString());

                /*******************************************************/

                longFp.Whole = -255;
                longFp.Fraction = 0;
                LongValue = longFp.ToLong();
                testFp = new DapLongFixed(LongValue);
                Assert.AreEqual(longFp.Whole, testFp.Whole);
                Assert.AreEqual(longFp.Fraction, testFp.Fraction);
                Assert.AreEqual("-255.0", testFp.ToString());

                /*******************************************************/

                longFp.Whole = 256;
                longFp.Fraction = 0;
                LongValue = longFp.ToLong();
                testFp = new DapLongFixed(LongValue);
                Assert.AreEqual(longFp.Whole, testFp.Whole);
                Assert.AreEqual(longFp.Fraction, testFp.Fraction);
                Assert.AreEqual("256.0", testFp.ToString());

                /*******************************************************/

                longFp.Whole = -256;
                longFp.Fraction = 0;
                LongValue = longFp.ToLong();
                testFp = new DapLongFixed(LongValue);
                Assert.AreEqual(longFp.Whole, testFp.Whole);
                Assert.AreEqual(longFp.Fraction, testFp.Fraction);
                Assert.AreEqual("-256.0", testFp.ToString());

                /*******************************************************/

                longFp.Whole = 492;
                longFp.Fraction = 0;
                LongValue = longFp.ToLong();
                testFp = new DapLongFixed(LongValue);
                Assert.AreEqual(longFp.Whole, testFp.Whole);
                Assert.AreEqual(longFp.Fraction, testFp.Fraction);
                Assert.AreEqual("492.0", testFp.ToString());
            }

            /// <summary>
            /// UInt64 input may be sign-extended: 2^47 - 1 is the maximum, 2^64 - 2^47 is the
            /// minimum, and adding 2^23 - 1 to the latter fills the fraction field.
            /// </summary>
            [Test]
            public void TestULongConstructor()
            {
                UInt64 number = 0;
                DapLongFixed fp = new DapLongFixed(number);
                Assert.AreEqual("0.0", fp.ToString());

                number = 140737488355327;
                fp = new DapLongFixed(number);
                Assert.AreEqual("16777215.99999988079071044921875", fp.ToString());

                number = 18446603336221196288;  // -16777216.0
                fp = new DapLongFixed(number);
                Assert.AreEqual("-16777216.0", fp.ToString());

                number = 18446603336229584895;
                fp = new DapLongFixed(number);
                Assert.AreEqual("-16777215.00000011920928955078125", fp.ToString());
            }

            /// <summary>
            /// 2^48 - 1, with all 48 bits set, is one fraction step below zero.
            /// </summary>
            [Test]
            public void TestULong1Constructor()
            {
                DapLongFixed fp = new DapLongFixed(281474976710655);
                Assert.AreEqual("-0.00000011920928955078125", fp.ToString());
            }

            /// <summary>
            /// 2^47 sets only bit 47, the sign bit, and reads as the minimum without any sign
            /// extension.
            /// </summary>
            [Test]
            public void TestULong2Constructor()
            {
                DapLongFixed fp = new DapLongFixed(140737488355328);
                Assert.AreEqual("-16777216.0", fp.ToString());
            }

            /// <summary>
            /// The test expects ArgumentException for this value, whose top 16 bits are set while
            /// bit 47 is clear.
            /// </summary>
            [Test]
            [ExpectedException(typeof(ArgumentException))]
            public void TestULong3Constructor()
            {
                DapLongFixed fp = new DapLongFixed((UInt64)18446462598732841215);
                Assert.Fail("{0} created without error", fp);
            }

            /// <summary>
            /// Checks DapShortFixed instead: a raw value of 1 prints as 2^-23.
            /// </summary>
            [Test]
            public void TestULong4Constructor()
            {
                DapShortFixed shortFp = new DapShortFixed((UInt16)1);
                Assert.AreEqual("0.00000011920928955078125", shortFp.ToString());
            }

            [Test]
            public void TestULong5Constructor()
            {
                DapLongFixed fp = new DapLongFixed(281474976710655);
                Assert.AreEqual("-0.00000011920928955078125", fp.ToString());
            }

            [Test]
            public void TestULong6Constructor()
            {
                DapLongFixed fp = new DapLongFixed(140737488355327);
                Assert.AreEqual("16777215.99999988079071044921875", fp.ToString());
            }

            [Test]
            public void TestULong7Constructor()
            {
                DapLongFixed fp = new DapLongFixed(140737488355328);
                Assert.AreEqual("-16777216.0", fp.ToString());
            }

            /// <summary>
            /// These tests expect the Whole and Fraction setters to reject values one past each
            /// limit.
            /// </summary>
            [Test]
            [ExpectedException(typeof(ArgumentException))]
            public void TestPropertyValidation1()
            {
                longFp.Whole = DapLongFixed.MaxWhole + 1;
            }

            [Test]
            [ExpectedException(typeof(ArgumentException))]
            public void TestPropertyValidation2()
            {
                longFp.Whole = DapLongFixed.MinWhole - 1;
            }

            [Test]
            [ExpectedException(typeof(ArgumentException))]
            public void TestPropertyValidation3()
            {
                longFp.Fraction = DapLongFixed.MaxFraction + 1;
            }

            [Test]
            [ExpectedException(typeof(ArgumentException))]
            public void TestPropertyValidation4()
            {
                longFp.Fraction = -1;
            }

            /// <summary>
            /// Round trips through ToULong. Whole -256 with Fraction 0x200000 (0.25) prints as
            /// -255.75, and Whole -0x10000 with Fraction 0.5 prints as -65535.5.
            /// </summary>
            [Test]
            public void TestRoundTrip()
            {
                longFp.Whole = 0;
                longFp.Fraction = 0x100000;
                UInt64 LongValue = longFp.ToULong();
                DapLongFixed testFp = new DapLongFixed(LongValue);
                Assert.AreEqual(longFp.Whole, testFp.Whole);
                Assert.AreEqual(longFp.Fraction, testFp.Fraction);
                Assert.AreEqual("0.125", testFp.ToString());

                longFp.Whole = 256;
                longFp.Fraction = 0x200000;
                LongValue = longFp.ToULong();
                testFp = new DapLongFixed(LongValue);
                Assert.AreEqual(longFp.Whole, testFp.Whole);
                Assert.AreEqual(longFp.Fraction, testFp.Fraction);
                Assert.AreEqual("256.25", testFp.ToString());

                /*******************************************************/

                longFp.Whole = -256;
                longFp.Fraction = 0x200000;
                LongValue = longFp.ToULong();
                testFp = new DapLongFixed(LongValue);
                Assert.AreEqual(longFp.Whole, testFp.Whole);
                Assert.AreEqual(longFp.Fraction, testFp.Fraction);
                Assert.AreEqual("-255.75", testFp.ToString());

                /*******************************************************/

                longFp.Whole = 0x10000;
                longFp.Fraction = 0x400000;
                LongValue = longFp.ToULong();
                testFp = new DapLongFixed(LongValue);
                Assert.AreEqual(longFp.Whole, testFp.Whole);
                Assert.AreEqual(longFp.Fraction, testFp.Fraction);
                Assert.AreEqual("65536.5", testFp.ToString());

                /*******************************************************/

                longFp.Whole = -0x10000;
                longFp.Fraction = 0x400000;
                LongValue = longFp.ToULong();
                testFp = new DapLongFixed(LongValue);
                Assert.AreEqual(longFp.Whole, testFp.Whole);
                Assert.AreEqual(longFp.Fraction, testFp.Fraction);
                Assert.AreEqual("-65535.5", testFp.ToString());

                /*******************************************************/

                longFp.Whole = (Int32)DapLongFixed.MaxWhole;
                longFp.Fraction = (Int32)DapLongFixed.MaxFraction;
                LongValue = longFp.ToULong();
                testFp = new DapLongFixed(LongValue);
                Assert.AreEqual(longFp.Whole, testFp.Whole);
                Assert.AreEqual(longFp.Fraction, testFp.Fraction);
                Assert.AreEqual("16777215.99999988079071044921875", testFp.ToString());

                /*******************************************************/

                longFp.Whole = (Int32)DapLongFixed.MinWhole;
                longFp.Fraction = (Int32)DapLongFixed.MinFraction;
                LongValue = longFp.ToULong();
                testFp = new DapLongFixed(LongValue);
                Assert.AreEqual(longFp.Whole, testFp.Whole);
                Assert.AreEqual(longFp.Fraction, testFp.Fraction);
                Assert.AreEqual("-16777216.0", testFp.ToString());
            }

            /// <summary>
            /// Quotients truncate: 14 / 1.6 = 8.75 gives 8.
            /// </summary>
            [Test]
            public void TestIntegerDivide1()
            {
                DapLongFixed dividend = new DapLongFixed("10.0");
                DapLongFixed divisor = new DapLongFixed("0.25");
                Int64 q = dividend / divisor;
                Assert.AreEqual(q, 40);

                dividend = new DapLongFixed("1.0");
                divisor = new DapLongFixed("0.125");
                q = dividend / divisor;
                Assert.AreEqual(q, 8);
 
                dividend = new DapLongFixed("14.0");
                divisor = new DapLongFixed("1.6");
                q = dividend / divisor;
                Assert.AreEqual(q, 8);
            }            

            /// <summary>
            /// Negative dividends truncate toward zero: -9 / 2.75 = -3.27 gives -3, and -12.3 / 1.9
            /// = -6.47 gives -6.
            /// </summary>
            [Test]
            public void TestIntegerDivide2()
            {
                DapLongFixed dividend = new DapLongFixed("-9.0");
                DapLongFixed divisor = new DapLongFixed("2.75");
                Int64 q = dividend / divisor;
                Assert.AreEqual(q, -3);

                dividend = new DapLongFixed("-12.3");
                divisor = new DapLongFixed("1.9");
                q = dividend / divisor;
                Assert.AreEqual(q, -6);

                dividend = new DapLongFixed("-0.9");
                divisor = new DapLongFixed("0.125");
                q = dividend / divisor;
                Assert.AreEqual(q, -7);
            }

            /// <summary>
            /// Edge cases given as raw patterns. The smallest negative step and the smallest
            /// positive step both give 0. (2^47 - 1) / 1.5 = 11184810.67 gives 11184810. The
            /// minimum divided by 0.25 takes the 2^47 path.
            /// </summary>
            [Test]
            public void TestIntegerDivide3()
            {
                DapLongFixed dividend = new DapLongFixed(281474976710655);
                DapLongFixed divisor = new DapLongFixed("0.5");
                Int64 q = dividend / divisor;
                Assert.AreEqual(q, 0);

                dividend = new DapLongFixed((Int64)0x00000000000001);
                divisor = new DapLongFixed("0.03");
                q = dividend / divisor;
                Assert.AreEqual(q, 0);

                dividend = new DapLongFixed(140737488355327);
                divisor = new DapLongFixed("1.5");
                q = dividend / divisor;
                Assert.AreEqual(q, 11184810);

                dividend = new DapLongFixed(140737488355328);
                divisor = new DapLongFixed("0.25");
                q = dividend / divisor;
                Assert.AreEqual(q, -67108864);
            }

            /// <summary>
            /// 1.5 * 11184810 = 16777215 is the largest product here and still passes the range
            /// check.
            /// </summary>
            [Test]
            public void TestMultiply1()
            {
                Int64 multi = 5;
                DapLongFixed d = new DapLongFixed("0.25");
                DapLongFixed product = d * multi;
                Assert.AreEqual(product.ToString(), "1.25");

                multi = 0;
                d = new DapLongFixed("2.4");
                product = d * multi;
                Assert.AreEqual(product.ToString(), "0.0");

                multi = 64;
                d = new DapLongFixed("0.125");
                product = d * multi;
                Assert.AreEqual(product.ToString(), "8.0");

                multi = 11184810;
                d = new DapLongFixed("1.5");
                product = d * multi;
                Assert.AreEqual(product.ToString(), "16777215.0");
            }

            /// <summary>
            /// 0.25 * -67108864 lands on the 2^47 pattern and is returned without text flipping.
            /// The 2.4 case shows 2.4 stored as 20132659 / 2^23, so doubling it gives
            /// 4.7999999523....
            /// </summary>
            [Test]
            public void TestMultiply2()
            {
                Int64 multi = -67108864;
                DapLongFixed d = new DapLongFixed("0.25");
                DapLongFixed product = d * multi;
                Assert.AreEqual(product.ToString(), "-16777216.0");

                multi = -3;
                d = new DapLongFixed("1.5");
                product = d * multi;
                Assert.AreEqual(product.ToString(), "-4.5");

                multi = -2;
                d = new DapLongFixed("2.4");
                product = d * multi;
                Assert.AreEqual(product.ToString(), "-4.7999999523162841796875");

                multi = -36;
                d = new DapLongFixed("0.125");
                product = d * multi;
                Assert.AreEqual(product.ToString(), "-4.5");
            }
        }
        #endregion
    }
}
