// Stand-in for the outside library ComplexLibrary that the filter editor uses for its frequency
// response: only the members it calls, handing the arithmetic on to System.Numerics.Complex.
namespace ComplexLibrary
{
    public struct Complex
    {
        private readonly System.Numerics.Complex value;

        public Complex(double re, double im)
        {
            value = new System.Numerics.Complex(re, im);
        }

        private Complex(System.Numerics.Complex value)
        {
            this.value = value;
        }

        /// <summary>
        /// The magnitude.
        /// </summary>
        public double Abs()
        {
            return value.Magnitude;
        }

        /// <summary>
        /// The phase in radians.
        /// </summary>
        public double Angle()
        {
            return value.Phase;
        }

        public static implicit operator Complex(double re)
        {
            return new Complex(re, 0);
        }

        public static Complex operator +(Complex a, Complex b)
        {
            return new Complex(a.value + b.value);
        }

        public static Complex operator -(Complex a, Complex b)
        {
            return new Complex(a.value - b.value);
        }

        public static Complex operator *(Complex a, Complex b)
        {
            return new Complex(a.value * b.value);
        }

        public static Complex operator /(Complex a, Complex b)
        {
            return new Complex(a.value / b.value);
        }
    }
}
