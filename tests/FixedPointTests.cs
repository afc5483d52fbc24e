/*
 * Checks multiplication, division, sign handling, raw-word round trips and decimal formatting of
 * DapShortFixed, DapShortFixed_9_23 and DapLongFixed. Every value is built from a decimal string
 * and checked through ToString, which is expected to print at least one digit after the point, as
 * in "3.0".
 */
using CalteZa.Common;
using NUnit.Framework;

namespace BiQuad.Tests
{
    [TestFixture]
    public class FixedPointTests
    {
        [Test]
        public void Multiply9_23ByNegativeKeepsSign()
        {
            // Worked values: 0.25 × -64 = -16 and 0.25 × -1024 = -256. Both products must keep the
            // negative sign.
            Assert.AreEqual("-16.0", (new DapShortFixed_9_23("0.25") * -64).ToString());
            Assert.AreEqual("-256.0", (new DapShortFixed_9_23("0.25") * -1024).ToString());
        }

        [Test]
        public void MultiplyNegativeValues()
        {
            // Each type must give (-1.5) × (-2) = 3.0, and a negative times a positive must stay
            // negative.
            Assert.AreEqual("3.0", (new DapLongFixed("-1.5") * -2L).ToString());
            Assert.AreEqual("3.0", (new DapShortFixed("-1.5") * -2).ToString());
            Assert.AreEqual("3.0", (new DapShortFixed_9_23("-1.5") * -2).ToString());
            Assert.AreEqual("-3.0", (new DapShortFixed_9_23("-1.5") * 2).ToString());
        }

        [Test]
        public void MultiplyPastTheRangeThrows()
        {
            // 1.0 × 2^25 = 33554432 must throw OverflowException instead of wrapping around. The
            // assignment is there so the lambda body is a statement.
            Assert.Throws<System.OverflowException>(() => { DapLongFixed product = new DapLongFixed("1.0") * (1L << 25); });
        }

        [Test]
        public void PackedWordAndNullComparisons()
        {
            Assert.AreEqual(260046848u, ((FixedPoint)new DapShortFixed("-1.0")).ToUInt());
            // Comparing with null through Equals, == and != must return a result and not throw.
            Assert.IsFalse(new DapLongFixed("1.0").Equals(null));
            Assert.IsFalse(new DapLongFixed("1.0") == null);
            Assert.IsTrue(new DapLongFixed("1.0") != null);
        }

        [Test]
        public void DivideMinimum9_23IsNegative()
        {
            // -256.0 ÷ 1.0 must come back as -256 and not change sign.
            Assert.AreEqual(-256, new DapShortFixed_9_23("-256.0") / new DapShortFixed_9_23("1.0"));
        }

        [Test]
        public void FromRawWordRestoresSign()
        {
            // Each type writes its raw word and reads it back into a fresh instance. The negative
            // value must come back with its sign.
            DapShortFixed shortFp = new DapShortFixed();
            shortFp.FromUInt(new DapShortFixed("-1.0").ToUInt());
            Assert.AreEqual("-1.0", shortFp.ToString());

            DapShortFixed_9_23 wideFp = new DapShortFixed_9_23();
            wideFp.FromUInt(new DapShortFixed_9_23("-1.25").ToUInt());
            Assert.AreEqual("-1.25", wideFp.ToString());

            DapLongFixed longFp = new DapLongFixed();
            longFp.FromULong(new DapLongFixed("-3.5").ToULong());
            Assert.AreEqual("-3.5", longFp.ToString());
        }

        /// <summary>
        /// German culture uses a comma as the decimal separator. The output must still use a point,
        /// and a whole number still gets ".0".
        /// </summary>
        [Test]
        [SetCulture("de-DE")]
        public void WholeNumbersPrintWithPointInAnyCulture()
        {
            Assert.AreEqual("4.0", new DapLongFixed("4").ToString());
        }
    }
}
