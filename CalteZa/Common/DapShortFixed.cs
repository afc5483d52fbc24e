using System;

namespace CalteZa.Common
{
    /// <summary>
    /// This class encapsulates how a DAP short fixed-point number.
    /// </summary>
    /// 
    /// <remarks>
    /// DAP call uses short fixed format q9.23 for gain settings for key controls.
    /// 
    /// Whole part is 9 bits and fraction is 23 bits. 
    /// MSB of whole part is sign bit. 
    /// Values range from -256.0 to just under 256.0.
    /// 
    /// This object is primarily used to represent key controls for a display mode. But it can also be used to represent gain controls. 
    /// </remarks>
    [System.Serializable]
    [System.Xml.Serialization.XmlRoot(ElementName = "shortfp")]
    public class DapShortFixed_9_23 : FixedPoint
    {
        /// <summary>
        /// Maximum whole part of a DapShortFixed is 255. 
        /// </summary>
        public const Int32 MaxWhole = 0xFF;

        /// <summary>
        /// Maximum fraction part of a DapShortFixed is 8388607. 
        /// </summary>
        public const Int32 MaxFraction = 0x7FFFFF;

        /// <summary>
        /// Minimum whole part of a DapShortFixed is -256. 
        /// </summary>
        public const Int32 MinWhole = -0x100;

        /// <summary>
        /// Minimum fraction part of a DapShortFixed is 0. 
        /// </summary>
        public const Int32 MinFraction = 0;

        // Total bits for the short is 32, but we're breaking the whole
        // part into numShortWholeBits + 1 and the fraction part into
        // numShortFractionBits parts.
        private const Int32 numShortWholeBits = 9;
        /// <summary>
        /// Nine whole bits plus 23 fraction bits fill all 32 bits of the word.
        /// </summary>
        private const Int32 numShortFractionBits = 23;

        /// <summary>
        /// Verify that the whole part of the number is within bounds.
        /// </summary>
        protected override void validate_whole()
        {
            if ((Whole < MinWhole) ||
                (Whole > MaxWhole))
            {
                // The bounds in the message are the smallest and largest representable values of
                // the nine-bit layout.
                String message = string.Format("Value not in the correct format. Expecting number in the range {0} to {1}.",
                                               new DapShortFixed_9_23( MinWhole, 0 ), 
                                               new DapShortFixed_9_23( MaxWhole, MaxFraction)
                                              );
                throw new System.ArgumentException( message );
            }
        } // validate_whole()

        /// <summary>
        /// Verify that the fraction part of the number is within bounds.
        /// </summary>
        protected override void validate_fraction()
        {
            if ((Fraction < MinFraction) ||
                (Fraction > MaxFraction))
            {
                // The same range message is used for fraction failures, so both checks report the
                // whole representable span.
                String message = string.Format("Value not in the correct format. Expecting number in the range {0} to {1}.",
                                               new DapShortFixed_9_23( MinWhole, 0 ),
                                               new DapShortFixed_9_23( MaxWhole, MaxFraction )
                                              );
                throw new System.ArgumentException( message );
            }
        } // validate_fraction()

        // Implementing the constructors is simple.
        public DapShortFixed_9_23()
            : base( numShortWholeBits, numShortFractionBits )
        {
        } // DapShortFixed_9_23 constructor

        /// <summary>
        /// Parses decimal text into the 9.23 layout.
        /// </summary>
        public DapShortFixed_9_23( String fp )
            : base( numShortWholeBits, numShortFractionBits, fp )
        {
        } // DapShortFixed_9_23 String constructor

        /// <summary>
        /// The fraction is a raw count of 2^-23 steps from 0 to MaxFraction.
        /// </summary>
        public DapShortFixed_9_23( Int32 whole, Int32 fraction )
            : base( numShortWholeBits, numShortFractionBits, whole, fraction )
        {
        } // DapShortFixed_9_23 Int32, Int32 constructor

        /// <summary>
        /// The argument is the raw word rather than a whole number.
        /// </summary>
        public DapShortFixed_9_23( Int32 number )
            : base( numShortWholeBits, numShortFractionBits, number )
        {
        } // DapShortFixed_9_23 int constructor

        /// <summary>
        /// Converts this DapShortFixed_9_23 object to an unsigned integer based representation.
        /// </summary>
        /// 
        /// <returns>An unsigned integer based representation of this DapShortFixed_9_23.</returns>
        public UInt32 ToUInt()
        {
            // Shift the whole to the left.
            Int32 val = Whole << numShortFractionBits;

            // Add the fraction
            val |= Fraction;

            // Mask out the bits we need in the short set.
            return (UInt32)(val & -1);
        } // UInt32 ToUInt()

        /// <summary>
        /// Extracts the integer and fractional parts from the DapShortFixed_9_23 and renders them in this object.
        /// </summary>
        /// 
        /// <param name="val">The DapShortFixed_9_23 value as an unsigned integer. </param>
        public void FromUInt(UInt32 val)
        {
            // The low 23 bits are the fraction.
            Fraction = (Int32)val & MaxFraction;
            val >>= numShortFractionBits;
            // After the shift, the mask MaxWhole + 0x100 = 0x1FF keeps nine whole bits, bits 23 to
            // 31 of the word, and the sign bit 0x100 is extended so a negative word reads back negative.
            Whole = (((Int32)val & (MaxWhole + 0x100)) ^ 0x100) - 0x100;
        } // void FromUInt( UInt32 val )

        /// <summary>
        /// Integer Division of DapShortFixed_9_23.
        /// </summary>
        /// <param name="dividend"> The dividend </param>
        /// <param name="divisor">The divisor</param>
        /// <returns>Integer result of dividend/divisor</returns>
        public static int operator /(DapShortFixed_9_23 dividend, DapShortFixed_9_23 divisor)
        {
            //To deal with integer division the dividend and divisor are converted to unsigned representation
            //Then dividend is divided by divisor

            bool negativeResult = false; //flag indicating whether the final result should be negated

            //Divisor cannot be zero or negative
            if (divisor <= new DapShortFixed_9_23(0))
            {
                // Zero or negative divisors are rejected here. Because of this, every divide below
                // works on two non-negative raw words and never divides by zero.
                throw new ArgumentOutOfRangeException("divisior", "Parameter must be greater than zero.");
            }

            //Negative dividend cannot be converted to unsigned representation so 
            //the result is calculated with dividend = positive   (-dividend)%(divisor) = (dividend%divisor) * -1
            //i.e. equivalent to converting the dividend to positive
            if (dividend < new DapShortFixed_9_23(0) && dividend != new DapShortFixed_9_23("-256.0"))
            {
                // The magnitude is rebuilt from the text form by dropping the sign character. For
                // example, "-9.0" becomes "9.0", and the sign is applied again at the end.
                string strPos = dividend.ToString().Replace("-", string.Empty);
                dividend = new DapShortFixed_9_23(strPos);
                negativeResult = true;
            }

            //-256 converts to 0x80000000 which is not what should be used to calculate the number.
            //(255 + 1)<<23 + fractional which is 256 * 2^23 is needed instead of (0 +1)<<23 + fractional
            if (dividend == new DapShortFixed_9_23("-256.0"))
            {
                DapShortFixed_9_23 maxWhole = new DapShortFixed_9_23("255.0");
                DapShortFixed_9_23 one = new DapShortFixed_9_23("1.0");
                // 255.0 is 255 << 23 and 1.0 is 1 << 23. Their sum is 256 * 2^23, the scaled
                // magnitude of -256.0, built without constructing 256.0 itself. It is above
                // Int32.MaxValue, so it is kept in a long.
                long unSignedDividend = (long)maxWhole.ToUInt() + one.ToUInt();
                int unSignedDivisor = (int)divisor.ToUInt();
                int integerDivisionResult = (int)(unSignedDividend / unSignedDivisor);

                negativeResult = true;
                return (-integerDivisionResult);
            }

            //Normal dividend and divisor are converted to uint and integer division calculated:
            int unsignedDividend = (int)dividend.ToUInt();
            int unsignedDivisor = (int)divisor.ToUInt();
            // The raw words share the 2^-23 scale, so their integer quotient is the truncated real
            // quotient. For example, 14.0 / 1.6 is just under 8.75 with 1.6 stored slightly low,
            // which gives 8.
            int integerDivisionRes = unsignedDividend / unsignedDivisor;


            if (negativeResult)
            {
                return -(integerDivisionRes);
            }
            return integerDivisionRes;
        }//operator /()


        /// <summary>
        /// multiplying the sign bit here is just a little trick to get the 
        /// correct result so as not to unncessarily mirror the multiplication 
        /// functionality in ReconFixedPoint... Because no one is probably 
        /// going to multiply two negative shorts together... Right?
        /// </summary>
        public static DapShortFixed_9_23 operator *(DapShortFixed_9_23 d1, Int32 n2)
        {
            bool negativeResult = false;
            
            if (n2 < 0)
            {
                // The sign is taken off the multiplier here and put back at the end, so only a
                // non-negative raw word is ever scaled.
                n2 = -n2;
                negativeResult = true;
            }
            
            // The unsigned word is read back as a signed Int32, so a negative value stays negative.
            int d1Conv = (int)d1.ToUInt();

            // With the sign of n2 put back, the product must lie in the range; else the word
            // would wrap to a wrong value.
            long signedProduct = (long)d1.ToULong() * (negativeResult ? -(long)n2 : n2);
            if (signedProduct < ((long)MinWhole << numShortFractionBits) || signedProduct > ((long)MaxWhole << numShortFractionBits) + MaxFraction)
            {
                throw new OverflowException("The product is outside the range of the type.");
            }

            // Multiplying the raw word by a whole number scales the value directly. For example,
            // 0.25 is 0x200000, times 5 gives 0xA00000, which is 1.25.
            int result = Convert.ToInt32(d1Conv * n2);

            DapShortFixed_9_23 calculatedResult = new DapShortFixed_9_23(result);

            // The word 0x80000000 reads as -256.0, whose text already carries a sign.
            if (negativeResult && (calculatedResult != new DapShortFixed_9_23(Int32.MinValue)))
            {
                // Negation works through the text form by prefixing "-", or by dropping the "-"
                // of a negative product.
                string resultText = calculatedResult.ToString();
                calculatedResult = new DapShortFixed_9_23(resultText.StartsWith("-") ? resultText.Substring(1) : "-" + resultText);
            }

            return calculatedResult;
        }

        #region DapShortFixedTestFixture

        /// <summary>
        /// This DapShortFixedTestFixture is used for testing all constructors, the validation functions,
        /// and for testing the accuracy of the FromUInt() and ToUInt() methods of DapShortFixed.  
        /// </summary>
        [NUnit.Framework.TestFixture]
        public class DapShortFixedTestFixture
        {
            /// <summary>
            /// This fixture exercises the DapShortFixed five-bit layout, so its limits are -16 to
            /// 16.
            /// </summary>
            private DapShortFixed shortFp;

            /// <summary>
            /// Initial setup for the DapShortFixedTestFixture.
            /// </summary>
            [NUnit.Framework.SetUp]
            public void Init()
            {
                shortFp = new DapShortFixed();
            }


            /// <summary>
            /// Test the DapShortFixed string constructor.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestStringConstructor()
            {
                // Test the Constructor with the lower bounds:
                DapShortFixed testDefault = new DapShortFixed("0.0");
                NUnit.Framework.Assert.AreEqual("0.0", testDefault.ToString());

                // Test the constructor with the upper bounds.
                DapShortFixed testMaxVal = new DapShortFixed("15.9999998");
                NUnit.Framework.Assert.AreEqual("15.9999997615814208984375", testMaxVal.ToString());

                // Test the constructor with the lower bounds.
                DapShortFixed testNegLimVal = new DapShortFixed("-16.0");
                NUnit.Framework.Assert.AreEqual("-16.0", testNegLimVal.ToString());

                DapShortFixed testNegVal = new DapShortFixed("-15.12345");
                NUnit.Framework.Assert.AreEqual("-15.12344992160797119140625", testNegVal.ToString());
            }

            /// <summary>
            /// Test the DapShortFixed string constructor with whole part above range.
            /// </summary>
            [NUnit.Framework.Test]
            [NUnit.Framework.ExpectedException(typeof(ArgumentException))]
            public void TestString1Constructor()
            {
                DapShortFixed testDefault = new DapShortFixed("16");
                NUnit.Framework.Assert.Fail("{0} created without error", testDefault);
            }

            /// <summary>
            /// Test the DapShortFixed string constructor with whole part below range.
            /// </summary>
            [NUnit.Framework.Test]
            [NUnit.Framework.ExpectedException(typeof(ArgumentException))]
            public void TestString2Constructor()
            {
                DapShortFixed testDefault = new DapShortFixed("-17");
                NUnit.Framework.Assert.Fail("{0} created without error", testDefault);
            }

            /// <summary>
            /// Test the DapShortFixed string constructor with a value above range.
            /// </summary>
            [NUnit.Framework.Test]
            [NUnit.Framework.ExpectedException(typeof(ArgumentException))]
            public void TestString3Constructor()
            {
                DapShortFixed testDefault = new DapShortFixed("16.5");
                NUnit.Framework.Assert.Fail("{0} created without error", testDefault);
            }

            /// <summary>
            /// Test the DapShortFixed string constructor with a value below range.
            /// </summary>
            [NUnit.Framework.Test]
            [NUnit.Framework.ExpectedException(typeof(ArgumentException))]
            public void TestString4Constructor()
            {
                DapShortFixed testDefault = new DapShortFixed("-16.75");
                NUnit.Framework.Assert.Fail("{0} created without error", testDefault);
            }

            /// <summary>
            /// Test the DapShortFixed int int constructor.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestIntIntConstructor()
            {
                // Test the Constructor with the lower bounds:
                DapShortFixed testDefault = new DapShortFixed(0, 0);
                NUnit.Framework.Assert.AreEqual("0.0", testDefault.ToString());

                // Test the constructor with the upper bounds.
                DapShortFixed testMaxVal = new DapShortFixed(DapShortFixed.MaxWhole, DapShortFixed.MaxFraction);
                NUnit.Framework.Assert.AreEqual("15.99999988079071044921875", testMaxVal.ToString());

                // Test the constructor with the lower bounds.
                DapShortFixed testNegLimVal = new DapShortFixed(DapShortFixed.MinWhole, 0);
                NUnit.Framework.Assert.AreEqual("-16.0", testNegLimVal.ToString());

                // We purposefully apply the fraction to the minimum whole value because 
                // ToString will take the 2's complement of the negative value, thus
                // rendering extra zeros after a number... 
                DapShortFixed testNegVal = new DapShortFixed(DapShortFixed.MinWhole,
                                                               DapShortFixed.MaxFraction);
                NUnit.Framework.Assert.AreEqual("-15.00000011920928955078125", testNegVal.ToString());
            }

            /// <summary>
            /// Test the DapShortFixed int int constructor with whole part above range.
            /// </summary>
            [NUnit.Framework.Test]
            [NUnit.Framework.ExpectedException(typeof(ArgumentException))]
            public void TestIntInt1Constructor()
            {
                DapShortFixed testDefault = new DapShortFixed(DapShortFixed_9_23.MaxWhole + 1, 0);
                NUnit.Framework.Assert.Fail("{0} created without error", testDefault);
            }

            /// <summary>
            /// Test the DapShortFixed int int constructor with whole part below range.
            /// </summary>
            [NUnit.Framework.Test]
            [NUnit.Framework.ExpectedException(typeof(ArgumentException))]
            public void TestIntInt2Constructor()
            {
                DapShortFixed testDefault = new DapShortFixed(DapShortFixed_9_23.MinWhole - 1, 0);
                NUnit.Framework.Assert.Fail("{0} created without error", testDefault);
            }

            /// <summary>
            /// Test the DapShortFixed int int constructor with fraction above range.
            /// </summary>
            [NUnit.Framework.Test]
            [NUnit.Framework.ExpectedException(typeof(ArgumentException))]
            public void TestIntInt3Constructor()
            {
                DapShortFixed testDefault = new DapShortFixed(0, DapShortFixed.MaxFraction + 1);
                NUnit.Framework.Assert.Fail("{0} created without error", testDefault);
            }

            /// <summary>
            /// Test the DapShortFixed int int constructor with fraction below range.
            /// </summary>
            [NUnit.Framework.Test]
            [NUnit.Framework.ExpectedException(typeof(ArgumentException))]
            public void TestIntInt4Constructor()
            {
                DapShortFixed testDefault = new DapShortFixed(0, DapShortFixed.MinFraction - 1);
                NUnit.Framework.Assert.Fail("{0} created without error", testDefault);
            }

            /// <summary>
            /// Test the DapShortFixed UInt32 constructor.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestULongConstructor()
            {
                // Test the Constructor with the lower bounds:
                DapShortFixed testDefault = new DapShortFixed(0x00000000);
                NUnit.Framework.Assert.AreEqual("0.0", testDefault.ToString());

                // Test the constructor with the upper bounds.
                DapShortFixed testMaxVal = new DapShortFixed(0x07FFFFFF);
                NUnit.Framework.Assert.AreEqual("15.99999988079071044921875", testMaxVal.ToString());
            }

            [NUnit.Framework.Test]
            public void TestULong1Constructor()
            {
                DapShortFixed testPosVal = new DapShortFixed(0x0FFFFFFF);
                // With all 28 bits set, the word is read as two's complement, -2^-23.
                NUnit.Framework.Assert.AreEqual("-0.00000011920928955078125", testPosVal.ToString());
            }

            [NUnit.Framework.Test]
            public void TestULong2Constructor()
            {
                // Test the constructor with the lower bounds.
                DapShortFixed testNegOnlyLimVal = new DapShortFixed(0x08000000);
                // The sign bit alone, bit 27, gives the most negative value, -16.0.
                NUnit.Framework.Assert.AreEqual("-16.0", testNegOnlyLimVal.ToString());
            }

            [NUnit.Framework.Test]
            public void TestULong3Constructor()
            {
                DapShortFixed testNegVal = new DapShortFixed(0x00000001);
                NUnit.Framework.Assert.AreEqual("0.00000011920928955078125", testNegVal.ToString());
            }

            [NUnit.Framework.Test]
            public void TestULong4Constructor()
            {
                DapShortFixed testNegOnlyVal = new DapShortFixed(0x0FFFFFFF);
                NUnit.Framework.Assert.AreEqual("-0.00000011920928955078125", testNegOnlyVal.ToString());
            }

            [NUnit.Framework.Test]
            public void TestULong5Constructor()
            {
                DapShortFixed testPosOnlyVal = new DapShortFixed(0x07FFFFFF);
                NUnit.Framework.Assert.AreEqual("15.99999988079071044921875", testPosOnlyVal.ToString());
            }

            [NUnit.Framework.Test]
            public void TestULong6Constructor()
            {
                DapShortFixed testNegOnlyLimVal2 = new DapShortFixed(0x08000000);
                NUnit.Framework.Assert.AreEqual("-16.0", testNegOnlyLimVal2.ToString());
            }

#region shortfixedPropertyTestCases
            /// <summary>
            /// Test the DapShortFixed whole property set EXC 1.
            /// </summary>
            [NUnit.Framework.Test]
            [NUnit.Framework.ExpectedException(typeof(ArgumentException))]
            public void TestPropertyValidation1()
            {
                shortFp.Whole = DapShortFixed_9_23.MaxWhole + 1;
            }

            /// <summary>
            /// Test the DapShortFixed whole property set EXC 2.
            /// </summary>
            [NUnit.Framework.Test]
            [NUnit.Framework.ExpectedException(typeof(ArgumentException))]
            public void TestPropertyValidation2()
            {
                shortFp.Whole = DapShortFixed_9_23.MinWhole - 1;
            }

            /// <summary>
            /// Test the DapShortFixed fraction property set EXC 3.
            /// </summary>
            [NUnit.Framework.Test]
            [NUnit.Framework.ExpectedException(typeof(ArgumentException))]
            public void TestPropertyValidation3()
            {
                shortFp.Fraction = DapShortFixed_9_23.MaxFraction + 1;
            }

            /// <summary>
            /// Test the DapShortFixed fraction property set EXC 4.
            /// </summary>
            [NUnit.Framework.Test]
            [NUnit.Framework.ExpectedException(typeof(ArgumentException))]
            public void TestPropertyValidation4()
            {
                shortFp.Fraction = DapShortFixed_9_23.MinFraction - 1;
            }
#endregion shortfixedPropertyTestCases

            [NUnit.Framework.Test]
            public void TestIntegerDivide1()
            {
                //positive dividend/positive divisor
                DapShortFixed dividend = new DapShortFixed("10.0");
                DapShortFixed divisor = new DapShortFixed("0.25");
                int result = dividend / divisor;
                NUnit.Framework.Assert.AreEqual(result, 40);

                dividend = new DapShortFixed("1.0");
                divisor = new DapShortFixed("0.125");
                result = dividend / divisor;
                NUnit.Framework.Assert.AreEqual(result, 8);

                dividend = new DapShortFixed("14.0");
                divisor = new DapShortFixed("1.6");
                result = dividend / divisor;
                NUnit.Framework.Assert.AreEqual(result, 8);
            }//TestIntegerDivide1()

            [NUnit.Framework.Test]
            public void TestIntegerDivide2()
            {
                //negative dividend/positive divisor
                DapShortFixed dividend = new DapShortFixed("-9.0");
                DapShortFixed divisor = new DapShortFixed("2.75");
                int result = dividend / divisor;
                NUnit.Framework.Assert.AreEqual(result, -3);
                //(2.75 * -3)%(-9)) = (2.75 * -3)%(9)  
                //or
                //integer division 9/2.75 = 3

                dividend = new DapShortFixed("-12.3");
                divisor = new DapShortFixed("1.9");
                result = dividend / divisor;
                NUnit.Framework.Assert.AreEqual(result, -6);

                dividend = new DapShortFixed("-0.9");
                divisor = new DapShortFixed("0.125");
                result = dividend / divisor;
                NUnit.Framework.Assert.AreEqual(result, -7);

                dividend = new DapShortFixed(1);
                divisor = new DapShortFixed("0.03");
                result = dividend / divisor;
                // 1 here is the raw word 2^-23, not the whole number 1. That is why the quotient
                // is 0.
                NUnit.Framework.Assert.AreEqual(result, 0);
            }//TestIntegerDivide2()

            [NUnit.Framework.Test]
            public void TestIntegerDivide3()
            {
                int result;
                DapShortFixed dividend = new DapShortFixed(0x0FFFFFFF); //equal to -0.00000011920928955078125
                DapShortFixed divisor = new DapShortFixed("0.5"); 
                result = dividend / divisor;
                NUnit.Framework.Assert.AreEqual(result, 0);                      //0

                dividend = new DapShortFixed(1);                                  //equal to 0.00000011920928955078125
                divisor = new DapShortFixed("0.03");
                result = dividend / divisor;                 
                NUnit.Framework.Assert.AreEqual(result, 0);                      //0

                // 134217727 is 0x07FFFFFF, the largest positive word. Dividing by 1.5 truncates to
                // 10.
                dividend = new DapShortFixed(134217727);                   //equal to 15.99999988079071044921875
                divisor = new DapShortFixed("1.5"); 
                result = dividend / divisor;
                NUnit.Framework.Assert.AreEqual(result, 10);                     //10

                // 0x8000000 is -16.0, so this test reaches the separate -16.0 branch of the divide
                // operator.
                dividend = new DapShortFixed(0x8000000);                   //equal to -16.0
                divisor = new DapShortFixed("0.25");   
                result = dividend / divisor;
                NUnit.Framework.Assert.AreEqual(result, -64);                   //-64
            }//TestIntegerDivide3()

            [NUnit.Framework.Test]
            public void TestMultiply1()
            {
                //positive output/ positive input
                int n2 = 5;
                DapShortFixed d1 = new DapShortFixed("0.25");
                DapShortFixed output = d1 * n2;
                NUnit.Framework.Assert.AreEqual(output.ToString(), "1.25");

                n2 = 0;
                d1 = new DapShortFixed("2.4");
                output = d1 * n2;
                NUnit.Framework.Assert.AreEqual(output.ToString(), "0.0");

                n2 = 64;
                d1 = new DapShortFixed("0.125");
                output = d1 * n2;
                NUnit.Framework.Assert.AreEqual(output.ToString(), "8.0");

                // 0.03 is stored as 251658 steps. Times 533, the result is just under 16.0.
                n2 = 533;
                d1 = new DapShortFixed("0.03");
                output = d1 * n2;
                NUnit.Framework.Assert.AreEqual(output.ToString(), "15.9899847507476806640625");
            }//TestMultiply1()

            [NUnit.Framework.Test]
            public void TestMultiply2()
            {
                //negative output/ positive input
                int n2 = -5;
                DapShortFixed d1 = new DapShortFixed("0.25");
                DapShortFixed output = d1 * n2;
                NUnit.Framework.Assert.AreEqual(output.ToString(), "-1.25");

                n2 = -2;
                d1 = new DapShortFixed("2.4");
                output = d1 * n2;
                NUnit.Framework.Assert.AreEqual(output.ToString(), "-4.7999999523162841796875");

                n2 = -36;
                d1 = new DapShortFixed("0.125");
                output = d1 * n2;
                NUnit.Framework.Assert.AreEqual(output.ToString(), "-4.5");
            }
        }//class DapShortFixedTestFixture
#endregion DapShortFixedTestFixture
    }

    /// <summary>
    /// This class encapsulates how a DAP short fixed-point number.
    /// </summary>
    /// 
    /// <remarks>
    /// DAP call uses short fixed format q5.23 for gain settings for key controls.
    /// 
    /// Whole part is 5 bits and fraction is 23 bits. 
    /// MSB of whole part is sign bit. 
    /// Some DAP controls can be set from -16.0 to 15.0. 
    /// Other DAP controls can be set from 00 to 08.0.
    /// 
    /// This object is primarily used to represent key controls for a display mode. But it can also be used to represent gain controls. 
    /// </remarks>
    [System.Serializable]
    [System.Xml.Serialization.XmlRoot(ElementName = "shortfp")]
    public class DapShortFixed : FixedPoint
    {
        /// <summary>
        /// Maximum whole part of a DapShortFixed is 15. 
        /// </summary>
        public const Int32 MaxWhole = 0xF;

        /// <summary>
        /// Maximum fraction part of a DapShortFixed is 8388607. 
        /// </summary>
        public const Int32 MaxFraction = 0x7FFFFF;

        /// <summary>
        /// Minimum whole part of a DapShortFixed is -16. 
        /// </summary>
        public const Int32 MinWhole = -0x10;

        /// <summary>
        /// Minimum fraction part of a DapShortFixed is 0. 
        /// </summary>
        public const Int32 MinFraction = 0;

        // Total bits for the short is 32, but we're breaking the whole
        // part into numShortWholeBits + 1 and the fraction part into
        // numShortFractionBits parts.
        private const Int32 numShortWholeBits = 5;
        /// <summary>
        /// Five whole bits plus 23 fraction bits give a 28-bit word. ToUInt masks to 0x0FFFFFFF to
        /// match.
        /// </summary>
        private const Int32 numShortFractionBits = 23;


        /// <summary>
        /// Verify that the whole part of the number is within bounds.
        /// </summary>
        protected override void validate_whole()
        {
            if ((Whole < MinWhole) ||
                (Whole > MaxWhole))
            {
                // The bounds in the message are the smallest and largest representable values,
                // -16.0 and 15.99999988079071044921875.
                String message = string.Format("Value not in the correct format. Expecting number in the range {0} to {1}.",
                                               new DapShortFixed( MinWhole, 0 ),
                                               new DapShortFixed( MaxWhole, MaxFraction)
                                              );
                throw new System.ArgumentException( message );
            }
        } // validate_whole()

        /// <summary>
        /// Verify that the fraction part of the number is within bounds.
        /// </summary>
        protected override void validate_fraction()
        {
            if ((Fraction < MinFraction) ||
                (Fraction > MaxFraction))
            {
                // The same range message is used for fraction failures, so both checks report the
                // whole representable span.
                String message = string.Format("Value not in the correct format. Expecting number in the range {0} to {1}.",
                                               new DapShortFixed( MinWhole, 0 ),
                                               new DapShortFixed( MaxWhole, MaxFraction )
                                              );
                throw new System.ArgumentException( message );
            }
        } // validate_fraction()

        // Implementing the constructors is simple.
        public DapShortFixed()
            : base( numShortWholeBits, numShortFractionBits )
        {
        } // DapShortFixed constructor

        /// <summary>
        /// Parses decimal text such as "-15.12345" into the 5.23 layout. Digits beyond 2^-23
        /// resolution are not kept, as the tests show.
        /// </summary>
        public DapShortFixed( String fp )
            : base( numShortWholeBits, numShortFractionBits, fp )
        {
        } // DapShortFixed String constructor

        /// <summary>
        /// The fraction is a raw count of 2^-23 steps from 0 to MaxFraction, added to the whole
        /// part. For example, (-16, MaxFraction) is -15.00000011920928955078125.
        /// </summary>
        public DapShortFixed( Int32 whole, Int32 fraction )
            : base( numShortWholeBits, numShortFractionBits, whole, fraction )
        {
        } // DapShortFixed Int32, Int32 constructor

        /// <summary>
        /// The argument is the raw 28-bit word, not a whole number. For example, 0x08000000 is
        /// -16.0 and 1 is 2^-23.
        /// </summary>
        public DapShortFixed( Int32 number )
            : base( numShortWholeBits, numShortFractionBits, number )
        {
        } // DapShortFixed int constructor


        /// <summary>
        /// Converts this DapShortFixed object to an unsigned integer based representation.
        /// </summary>
        /// 
        /// <returns>An unsigned integer based representation of this DapShortFixed.</returns>
        public UInt32 ToUInt()
        {
            // Shift the whole to the left.
            Int32 val = Whole << numShortFractionBits;

            // Add the fraction
            val |= Fraction;

            // Mask out the bits we need in the short set.
            return (UInt32)(val & 0x0FFFFFFF);
        } // UInt ToUInt()


        /// <summary>
        /// Extracts the integer and fractional parts from the DapShortFixed and renders them in this object.
        /// </summary>
        /// 
        /// <param name="val">The DapShortFixed value as an unsigned integer.</param>
        public void FromUInt(UInt32 val)
        {
            // The low 23 bits are the fraction.
            Fraction = (Int32)val & MaxFraction;
            val >>= numShortFractionBits;
            // After the shift, the mask MaxWhole + 0x10 = 0x1F keeps five whole bits, and the sign
            // bit 0x10 is extended. For example, 0x08000000 >> 23 is 0x10, which reads as -16. Any
            // bits above bit 27 are dropped.
            Whole = (((Int32)val & (MaxWhole + 0x10)) ^ 0x10) - 0x10;
        } // void FromUInt( UInt val )


        /// <summary>
        /// Integer Division of DapShortFixed.
        /// </summary>
        /// <param name="dividend"> The dividend </param>
        /// <param name="divisor">The divisor</param>
        /// <returns>Integer result of dividend/divisor</returns>
        public static int operator /(DapShortFixed dividend, DapShortFixed divisor)
        {
            //To deal with integer division the dividend and divisor are converted to unsigned representation
            //Then dividend is divided by divisor

            bool negativeResult = false; //flag indicating whether the final result should be negated

            //Divisor cannot be zero or negative
            if (divisor <= new DapShortFixed(0))
            {
                // Zero or negative divisors are rejected here. Because of this, every divide below
                // works on two non-negative raw words and never divides by zero.
                throw new ArgumentOutOfRangeException("divisior", "Parameter must be greater than zero.");
            }

            //Negative dividend cannot be converted to unsigned representation so 
            //the result is calculated with dividend = positive   (-dividend)%(divisor) = (dividend%divisor) * -1
            //i.e. equivalent to converting the dividend to positive
            if (dividend < new DapShortFixed(0) && dividend != new DapShortFixed("-16.0"))
            {
                // The magnitude is rebuilt from the text form by dropping the sign character. For
                // example, "-9.0" becomes "9.0", and the sign is applied again at the end.
                string strPos = dividend.ToString().Replace("-", string.Empty);
                dividend = new DapShortFixed(strPos);
                negativeResult = true;
            }

            //-16 converts to 0x08000000 which is not what should be used to calculate the number.
            //(15 + 1)<<23 + fractional which is 16 * 2^23 is needed instead of (0 +1)<<23 + fractional
            if (dividend == new DapShortFixed("-16.0"))
            {
                DapShortFixed maxWhole = new DapShortFixed("15.0");
                DapShortFixed one = new DapShortFixed("1.0");
                // 15.0 is 15 << 23 = 0x7800000 and 1.0 is 0x800000. Their sum is 0x8000000, which
                // is 16 * 2^23, the scaled magnitude of -16.0. For example, dividing by 0.25
                // (0x200000) gives 64, which is returned as -64.
                int unSignedDividend = (int)(maxWhole.ToUInt() + one.ToUInt());
                int unSignedDivisor = (int)divisor.ToUInt();
                int integerDivisionResult = unSignedDividend / unSignedDivisor;

                // This path returns directly, so the negativeResult check below is never reached
                // for -16.0.
                negativeResult = true;
                return (-integerDivisionResult);
            }

            //Normal dividend and divisor are converted to uint and integer division calculated:
            int unsignedDividend = (int)dividend.ToUInt();
            int unsignedDivisor = (int)divisor.ToUInt();
            // The raw words share the 2^-23 scale, so their integer quotient is the truncated real
            // quotient. For example, 14.0 / 1.6 is just under 8.75 with 1.6 stored slightly low,
            // which gives 8.
            int integerDivisionRes = unsignedDividend / unsignedDivisor;


            if (negativeResult)
            {
                return -(integerDivisionRes);
            }
            return integerDivisionRes;
        }//operator /()


        /// <summary>
        /// multiplying the sign bit here is just a little trick to get the 
        /// correct result so as not to unncessarily mirror the multiplication 
        /// functionality in ReconFixedPoint... Because no one is probably 
        /// going to multiply two negative shorts together... Right?
        /// </summary>
        public static DapShortFixed operator *(DapShortFixed d1, Int32 n2)
        {
            bool negativeResult = false;
            
            if (n2 < 0)
            {
                // The sign is taken off the multiplier here and put back at the end, so only a
                // non-negative raw word is ever scaled.
                n2 = -n2;
                negativeResult = true;
            }
            
            // ToUInt masks this type to 28 bits, so the raw word always fits in an Int32 and
            // Convert.ToInt32 does not throw here.
            int d1Conv = Convert.ToInt32(d1.ToUInt());

            // With the sign of n2 put back, the product must lie in the range; else the 28-bit
            // word would wrap to a wrong value.
            long signedProduct = (long)d1.ToULong() * (negativeResult ? -(long)n2 : n2);
            if (signedProduct < ((long)MinWhole << numShortFractionBits) || signedProduct > ((long)MaxWhole << numShortFractionBits) + MaxFraction)
            {
                throw new OverflowException("The product is outside the range of the type.");
            }

            // Multiplying the raw word by a whole number scales the value directly. For example,
            // 0.25 is 0x200000, times 5 gives 0xA00000, which is 1.25.
            int result = Convert.ToInt32(d1Conv * n2);

            // The product is read back as a 28-bit two's-complement word through the Int32
            // constructor.
            DapShortFixed calculatedResult = new DapShortFixed(result);

            // 0x08000000 reads as -16.0, whose text already carries a sign, so it is left as it is
            // rather than prefixed again.
            if (negativeResult && (calculatedResult != new DapShortFixed(0x08000000)))
            {
                // Negation works through the text form by prefixing "-". For example, 1.25 becomes
                // "-1.25", and a negative product such as -3.0 becomes "3.0".
                string resultText = calculatedResult.ToString();
                calculatedResult = new DapShortFixed(resultText.StartsWith("-") ? resultText.Substring(1) : "-" + resultText);
            }

            return calculatedResult;
        }

        #region DapShortFixedTestFixture

        /// <summary>
        /// This DapShortFixedTestFixture is used for testing all constructors, the validation functions,
        /// and for testing the accuracy of the FromUInt() and ToUInt() methods of DapShortFixed.  
        /// </summary>
        [NUnit.Framework.TestFixture]
        public class DapShortFixedTestFixture
        {
            private DapShortFixed shortFp;

            /// <summary>
            /// Initial setup for the DapShortFixedTestFixture.
            /// </summary>
            [NUnit.Framework.SetUp]
            public void Init()
            {
                shortFp = new DapShortFixed();
            }


            /// <summary>
            /// Test the DapShortFixed string constructor.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestStringConstructor()
            {
                // Test the Constructor with the lower bounds:
                DapShortFixed testDefault = new DapShortFixed("0.0");
                NUnit.Framework.Assert.AreEqual("0.0", testDefault.ToString());

                // Test the constructor with the upper bounds.
                DapShortFixed testMaxVal = new DapShortFixed("15.9999998");
                // "15.9999998" does not land exactly on a 2^-23 step, so the stored value is the
                // nearest lower step.
                NUnit.Framework.Assert.AreEqual("15.9999997615814208984375", testMaxVal.ToString());

                // Test the constructor with the lower bounds.
                DapShortFixed testNegLimVal = new DapShortFixed("-16.0");
                NUnit.Framework.Assert.AreEqual("-16.0", testNegLimVal.ToString());

                DapShortFixed testNegVal = new DapShortFixed("-15.12345");
                NUnit.Framework.Assert.AreEqual("-15.12344992160797119140625", testNegVal.ToString());
            }

            /// <summary>
            /// Test the DapShortFixed string constructor with whole part above range.
            /// </summary>
            [NUnit.Framework.Test]
            [NUnit.Framework.ExpectedException(typeof(ArgumentException))]
            public void TestString1Constructor()
            {
                DapShortFixed testDefault = new DapShortFixed("16");
                NUnit.Framework.Assert.Fail("{0} created without error", testDefault);
            }

            /// <summary>
            /// Test the DapShortFixed string constructor with whole part below range.
            /// </summary>
            [NUnit.Framework.Test]
            [NUnit.Framework.ExpectedException(typeof(ArgumentException))]
            public void TestString2Constructor()
            {
                DapShortFixed testDefault = new DapShortFixed("-17");
                NUnit.Framework.Assert.Fail("{0} created without error", testDefault);
            }

            /// <summary>
            /// Test the DapShortFixed string constructor with a value above range.
            /// </summary>
            [NUnit.Framework.Test]
            [NUnit.Framework.ExpectedException(typeof(ArgumentException))]
            public void TestString3Constructor()
            {
                DapShortFixed testDefault = new DapShortFixed("16.5");
                NUnit.Framework.Assert.Fail("{0} created without error", testDefault);
            }

            /// <summary>
            /// Test the DapShortFixed string constructor with a value below range.
            /// </summary>
            [NUnit.Framework.Test]
            [NUnit.Framework.ExpectedException(typeof(ArgumentException))]
            public void TestString4Constructor()
            {
                DapShortFixed testDefault = new DapShortFixed("-16.75");
                NUnit.Framework.Assert.Fail("{0} created without error", testDefault);
            }

            /// <summary>
            /// Test the DapShortFixed int int constructor.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestIntIntConstructor()
            {
                // Test the Constructor with the lower bounds:
                DapShortFixed testDefault = new DapShortFixed(0, 0);
                NUnit.Framework.Assert.AreEqual("0.0", testDefault.ToString());

                // Test the constructor with the upper bounds.
                DapShortFixed testMaxVal = new DapShortFixed(DapShortFixed.MaxWhole, DapShortFixed.MaxFraction);
                NUnit.Framework.Assert.AreEqual("15.99999988079071044921875", testMaxVal.ToString());

                // Test the constructor with the lower bounds.
                DapShortFixed testNegLimVal = new DapShortFixed(DapShortFixed.MinWhole, 0);
                NUnit.Framework.Assert.AreEqual("-16.0", testNegLimVal.ToString());

                // We purposefully apply the fraction to the minimum whole value because 
                // ToString will take the 2's complement of the negative value, thus
                // rendering extra zeros after a number... 
                DapShortFixed testNegVal = new DapShortFixed(DapShortFixed.MinWhole,
                                                               DapShortFixed.MaxFraction);
                // The fraction is added to -16, so the result moves toward zero. That is why it
                // reads -15.00000011920928955078125 and not -16.99....
                NUnit.Framework.Assert.AreEqual("-15.00000011920928955078125", testNegVal.ToString());
            }

            /// <summary>
            /// Test the DapShortFixed int int constructor with whole part above range.
            /// </summary>
            [NUnit.Framework.Test]
            [NUnit.Framework.ExpectedException(typeof(ArgumentException))]
            public void TestIntInt1Constructor()
            {
                DapShortFixed testDefault = new DapShortFixed(DapShortFixed.MaxWhole + 1, 0);
                NUnit.Framework.Assert.Fail("{0} created without error", testDefault);
            }

            /// <summary>
            /// Test the DapShortFixed int int constructor with whole part below range.
            /// </summary>
            [NUnit.Framework.Test]
            [NUnit.Framework.ExpectedException(typeof(ArgumentException))]
            public void TestIntInt2Constructor()
            {
                DapShortFixed testDefault = new DapShortFixed(DapShortFixed.MinWhole - 1, 0);
                NUnit.Framework.Assert.Fail("{0} created without error", testDefault);
            }

            /// <summary>
            /// Test the DapShortFixed int int constructor with fraction above range.
            /// </summary>
            [NUnit.Framework.Test]
            [NUnit.Framework.ExpectedException(typeof(ArgumentException))]
            public void TestIntInt3Constructor()
            {
                DapShortFixed testDefault = new DapShortFixed(0, DapShortFixed.MaxFraction + 1);
                NUnit.Framework.Assert.Fail("{0} created without error", testDefault);
            }

            /// <summary>
            /// Test the DapShortFixed int int constructor with fraction below range.
            /// </summary>
            [NUnit.Framework.Test]
            [NUnit.Framework.ExpectedException(typeof(ArgumentException))]
            public void TestIntInt4Constructor()
            {
                DapShortFixed testDefault = new DapShortFixed(0, DapShortFixed.MinFraction - 1);
                NUnit.Framework.Assert.Fail("{0} created without error", testDefault);
            }

            /// <summary>
            /// Test the DapShortFixed UInt32 constructor.
            /// </summary>
            [NUnit.Framework.Test]
            public void TestULongConstructor()
            {
                // Test the Constructor with the lower bounds:
                DapShortFixed testDefault = new DapShortFixed(0x00000000);
                NUnit.Framework.Assert.AreEqual("0.0", testDefault.ToString());

                // Test the constructor with the upper bounds.
                DapShortFixed testMaxVal = new DapShortFixed(0x07FFFFFF);
                NUnit.Framework.Assert.AreEqual("15.99999988079071044921875", testMaxVal.ToString());
            }

            [NUnit.Framework.Test]
            public void TestULong1Constructor()
            {
                DapShortFixed testPosVal = new DapShortFixed(0x0FFFFFFF);
                // With all 28 bits set, the word is read as two's complement, -2^-23.
                NUnit.Framework.Assert.AreEqual("-0.00000011920928955078125", testPosVal.ToString());
            }

            [NUnit.Framework.Test]
            public void TestULong2Constructor()
            {
                // Test the constructor with the lower bounds.
                DapShortFixed testNegOnlyLimVal = new DapShortFixed(0x08000000);
                // The sign bit alone, bit 27, gives the most negative value, -16.0.
                NUnit.Framework.Assert.AreEqual("-16.0", testNegOnlyLimVal.ToString());
            }

            [NUnit.Framework.Test]
            public void TestULong3Constructor()
            {
                DapShortFixed testNegVal = new DapShortFixed(0x00000001);
                NUnit.Framework.Assert.AreEqual("0.00000011920928955078125", testNegVal.ToString());
            }

            [NUnit.Framework.Test]
            public void TestULong4Constructor()
            {
                DapShortFixed testNegOnlyVal = new DapShortFixed(0x0FFFFFFF);
                NUnit.Framework.Assert.AreEqual("-0.00000011920928955078125", testNegOnlyVal.ToString());
            }

            [NUnit.Framework.Test]
            public void TestULong5Constructor()
            {
                DapShortFixed testPosOnlyVal = new DapShortFixed(0x07FFFFFF);
                NUnit.Framework.Assert.AreEqual("15.99999988079071044921875", testPosOnlyVal.ToString());
            }

            [NUnit.Framework.Test]
            public void TestULong6Constructor()
            {
                DapShortFixed testNegOnlyLimVal2 = new DapShortFixed(0x08000000);
                NUnit.Framework.Assert.AreEqual("-16.0", testNegOnlyLimVal2.ToString());
            }

#region shortfixedPropertyTestCases
            /// <summary>
            /// Test the DapShortFixed whole property set EXC 1.
            /// </summary>
            [NUnit.Framework.Test]
            [NUnit.Framework.ExpectedException(typeof(ArgumentException))]
            public void TestPropertyValidation1()
            {
                shortFp.Whole = DapShortFixed.MaxWhole + 1;
            }

            /// <summary>
            /// Test the DapShortFixed whole property set EXC 2.
            /// </summary>
            [NUnit.Framework.Test]
            [NUnit.Framework.ExpectedException(typeof(ArgumentException))]
            public void TestPropertyValidation2()
            {
                shortFp.Whole = DapShortFixed.MinWhole - 1;
            }

            /// <summary>
            /// Test the DapShortFixed fraction property set EXC 3.
            /// </summary>
            [NUnit.Framework.Test]
            [NUnit.Framework.ExpectedException(typeof(ArgumentException))]
            public void TestPropertyValidation3()
            {
                shortFp.Fraction = DapShortFixed.MaxFraction + 1;
            }

            /// <summary>
            /// Test the DapShortFixed fraction property set EXC 4.
            /// </summary>
            [NUnit.Framework.Test]
            [NUnit.Framework.ExpectedException(typeof(ArgumentException))]
            public void TestPropertyValidation4()
            {
                shortFp.Fraction = DapShortFixed.MinFraction - 1;
            }
#endregion shortfixedPropertyTestCases

            [NUnit.Framework.Test]
            public void TestIntegerDivide1()
            {
                //positive dividend/positive divisor
                DapShortFixed dividend = new DapShortFixed("10.0");
                DapShortFixed divisor = new DapShortFixed("0.25");
                int result = dividend / divisor;
                NUnit.Framework.Assert.AreEqual(result, 40);

                dividend = new DapShortFixed("1.0");
                divisor = new DapShortFixed("0.125");
                result = dividend / divisor;
                NUnit.Framework.Assert.AreEqual(result, 8);

                dividend = new DapShortFixed("14.0");
                divisor = new DapShortFixed("1.6");
                result = dividend / divisor;
                NUnit.Framework.Assert.AreEqual(result, 8);
            }//TestIntegerDivide1()

            [NUnit.Framework.Test]
            public void TestIntegerDivide2()
            {
                //negative dividend/positive divisor
                DapShortFixed dividend = new DapShortFixed("-9.0");
                DapShortFixed divisor = new DapShortFixed("2.75");
                int result = dividend / divisor;
                NUnit.Framework.Assert.AreEqual(result, -3);
                //(2.75 * -3)%(-9)) = (2.75 * -3)%(9)  
                //or
                //integer division 9/2.75 = 3

                dividend = new DapShortFixed("-12.3");
                divisor = new DapShortFixed("1.9");
                result = dividend / divisor;
                NUnit.Framework.Assert.AreEqual(result, -6);

                dividend = new DapShortFixed("-0.9");
                divisor = new DapShortFixed("0.125");
                result = dividend / divisor;
                // -0.9 / 0.125 is -7.2, and truncation toward zero gives -7.
                NUnit.Framework.Assert.AreEqual(result, -7);

                dividend = new DapShortFixed(1);
                divisor = new DapShortFixed("0.03");
                result = dividend / divisor;
                // 1 here is the raw word 2^-23, not the whole number 1. That is why the quotient
                // is 0.
                NUnit.Framework.Assert.AreEqual(result, 0);
            }//TestIntegerDivide2()

            [NUnit.Framework.Test]
            public void TestIntegerDivide3()
            {
                int result;
                // 0x0FFFFFFF has all 28 bits set, which is -2^-23. Its magnitude divided by 0.5
                // truncates to 0.
                DapShortFixed dividend = new DapShortFixed(0x0FFFFFFF); //equal to -0.00000011920928955078125
                DapShortFixed divisor = new DapShortFixed("0.5"); 
                result = dividend / divisor;
                NUnit.Framework.Assert.AreEqual(result, 0);                      //0

                dividend = new DapShortFixed(1);                                  //equal to 0.00000011920928955078125
                divisor = new DapShortFixed("0.03");
                result = dividend / divisor;                 
                NUnit.Framework.Assert.AreEqual(result, 0);                      //0

                // 134217727 is 0x07FFFFFF, the largest positive word. Dividing by 1.5 gives about
                // 10.67, which truncates to 10.
                dividend = new DapShortFixed(134217727);                   //equal to 15.99999988079071044921875
                divisor = new DapShortFixed("1.5"); 
                result = dividend / divisor;
                NUnit.Framework.Assert.AreEqual(result, 10);                     //10

                // 0x8000000 is -16.0, so this test reaches the separate -16.0 branch of the divide
                // operator.
                dividend = new DapShortFixed(0x8000000);                   //equal to -16.0
                divisor = new DapShortFixed("0.25");   
                result = dividend / divisor;
                NUnit.Framework.Assert.AreEqual(result, -64);                   //-64
            }//TestIntegerDivide3()

            [NUnit.Framework.Test]
            public void TestMultiply1()
            {
                //positive output/ positive input
                int n2 = 5;
                DapShortFixed d1 = new DapShortFixed("0.25");
                DapShortFixed output = d1 * n2;
                NUnit.Framework.Assert.AreEqual(output.ToString(), "1.25");

                n2 = 0;
                d1 = new DapShortFixed("2.4");
                output = d1 * n2;
                // A zero multiplier gives a raw word of 0, so the result is 0.0.
                NUnit.Framework.Assert.AreEqual(output.ToString(), "0.0");

                n2 = 64;
                d1 = new DapShortFixed("0.125");
                output = d1 * n2;
                NUnit.Framework.Assert.AreEqual(output.ToString(), "8.0");

                // 0.03 is stored as 251658 steps. 251658 * 533 = 134133714, which is just under
                // 16.0 and so still fits.
                n2 = 533;
                d1 = new DapShortFixed("0.03");
                output = d1 * n2;
                NUnit.Framework.Assert.AreEqual(output.ToString(), "15.9899847507476806640625");
            }//TestMultiply1()

            [NUnit.Framework.Test]
            public void TestMultiply2()
            {
                //negative output/ positive input
                int n2 = -5;
                DapShortFixed d1 = new DapShortFixed("0.25");
                DapShortFixed output = d1 * n2;
                NUnit.Framework.Assert.AreEqual(output.ToString(), "-1.25");

                n2 = -2;
                d1 = new DapShortFixed("2.4");
                output = d1 * n2;
                // 2.4 is stored slightly low, so doubling it and negating gives a value just above
                // -4.8.
                NUnit.Framework.Assert.AreEqual(output.ToString(), "-4.7999999523162841796875");

                n2 = -36;
                d1 = new DapShortFixed("0.125");
                output = d1 * n2;
                NUnit.Framework.Assert.AreEqual(output.ToString(), "-4.5");
            }
        }//class DapShortFixedTestFixture
#endregion DapShortFixedTestFixture
    }
}
