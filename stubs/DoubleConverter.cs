// Stand-in for the outside helper DoubleConverter that FixedPoint.ToString calls: it prints the
// exact decimal value of a double, every digit, with an invariant "." separator.
using System;
using System.Globalization;
using System.Numerics;

namespace CalteZa.Common
{
    public static class DoubleConverter
    {
        /// <summary>
        /// The exact decimal text of a finite double, without rounding or exponent.
        /// </summary>
        public static string ToExactString(double d)
        {
            long bits = BitConverter.DoubleToInt64Bits(d);
            bool negative = bits < 0;
            int exponent = (int)((bits >> 52) & 0x7FF);
            long mantissa = bits & 0xFFFFFFFFFFFFFL;
            if (exponent == 0)
            {
                exponent = 1;
            }
            else
            {
                mantissa |= 1L << 52;
            }
            exponent -= 1075;

            // The value is mantissa * 2^exponent. A negative exponent k is written as
            // mantissa * 5^-k / 10^-k, so the digits are those of mantissa * 5^-k.
            BigInteger digits = mantissa;
            int scale = 0;
            if (exponent >= 0)
            {
                digits <<= exponent;
            }
            else
            {
                digits *= BigInteger.Pow(5, -exponent);
                scale = -exponent;
            }

            string text = digits.ToString(CultureInfo.InvariantCulture).PadLeft(scale + 1, '0');
            string whole = text.Substring(0, text.Length - scale);
            string fraction = text.Substring(text.Length - scale).TrimEnd('0');
            string result = fraction.Length == 0 ? whole : whole + "." + fraction;
            return negative && digits != 0 ? "-" + result : result;
        }
    }
}
