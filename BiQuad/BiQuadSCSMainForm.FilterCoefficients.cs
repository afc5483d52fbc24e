/*
 * Turns each filter's text-box settings into second-order IIR coefficients for one sample rate,
 * then plots the per-filter and combined frequency responses. Every Calculate method reads its
 * corner frequency, and for some a gain, ripple or Q, from the filter's text boxes. It writes
 * b0..b2 into arrFilterCoefficientsB and a0..a2 into arrFilterCoefficientsA at [filterNum,
 * SampleRateIndex, k]. All of them leave a0 equal to 1 and store a1 and a2 negated, which is the
 * form GetEQValuesForGraphing expects when it builds 1 − A1·z^-1 − A2·z^-2. DrawFilterGraph calls
 * GetEQValuesForGraphing once per checked filter. Both use the same arrGraph arrays, so each
 * filter's response must be read before the next call overwrites it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Chart;
using ComplexLibrary;


namespace BiQuad
{
    public partial class BiQuadSCSMainForm : System.Windows.Forms.Form
    {

        /// <summary>
        /// Computes a second-order treble shelving section from the frequency and dB gain text
        /// boxes. Unlike CalculateBassShelf, the gain is not clamped here before it is converted.
        /// </summary>
        private void CalculateTrebleShelf1(int filterNum, int SampleRateIndex)
        {
            double FilterFrequency = System.Convert.ToDouble(arrFcText[filterNum].Text);
            double FilterGain = System.Convert.ToDouble(arrGainText[filterNum].Text);
            // At exactly 0 dB the rD2 ratio below is 0/0, so the gain is nudged off zero as in the
            // bass shelf.
            if (FilterGain == 0)
            {
                FilterGain = 0.0000000001f;
            }
            // Linear gain ratio A = 10^(G/20); for example, 12 dB gives A ≈ 3.981 and −12 dB gives
            // A ≈ 0.251.
            double A = Math.Pow(10, (FilterGain * 0.05));

            double alpha;
            double rD, rD2;
            // Wc below is √2/2 ≈ 0.707, a fixed factor on the middle terms of every numerator and
            // denominator polynomial.
            double sqrt2 = Math.Sqrt(2);
                        
            //TREBLE SHELVING - SHAPE PARAMETER/Fc

            double Wc = sqrt2 * 0.5;

            //VALUES FOR FILTER COEFFICIENTS
            double FilterCoefficientB0 = 0, FilterCoefficientB1 = 0, FilterCoefficientB2 = 0, FilterCoefficientA0 = 0, FilterCoefficientA1 = 0, FilterCoefficientA2 = 0;


            //NEEDED FOR SHAPE OF GAIN

            FilterGain = 20 * Math.Log10(A);


            // The dB value is rebuilt from A so the branch tests see the nudged gain. Inside ±6
            // dB, alpha = √A makes the rD2 ratio reduce to 1/A, so rD2 = A^-1/4 and rD = A^1/4.
            // For example, 3 dB gives A ≈ 1.413, rD2 ≈ 0.917 and rD ≈ 1.090. Exactly ±6 dB falls
            // to the branches below.
            if (((FilterGain) > -6) && ((FilterGain) < 6))
            {

                alpha = Math.Sqrt(A);
            }

            else if (A > 1)
            {
                // Boosts of 6 dB or more use alpha = A/√2, so alpha² = A²/2 and the ratio is (A²/2
                // − 1)/(A²/2). For example, at 12 dB: alpha² ≈ 7.924, ratio ≈ 0.874, rD2 ≈ 0.967
                // and rD ≈ 1.929.
                alpha = (A / Math.Sqrt(2.0));
            }

            else
            {
                // Cuts of 6 dB or more use alpha = A·√2. With A at most about 0.501, both the
                // numerator 2A² − 1 and the denominator −A² of the rD2 ratio are negative, so the
                // fourth root still gets a positive value.
                alpha = (A * Math.Sqrt(2.0));
            }

            // rD2 and its square rD2b shape the denominator terms C, A1 and A2. rD = √A·rD2 and
            // its square rD2a shape the numerator terms B0..B2.
            rD2 = Math.Pow((Math.Pow(alpha, 2.0) - 1.0) / (Math.Pow(A, 2.0) - Math.Pow(alpha, 2.0)), 0.25);
            rD = Math.Sqrt(A) * rD2;

            //CALCULATING INTERMEDIATE VALUES
            double AO = Math.Tan(Math.PI * ((FilterFrequency / arrSamplingFrequency[SampleRateIndex]) - 0.25));
            // AO = tan(π(f/Fs − 0.25)) is 0 at f = Fs/4 and runs from −1 to 1 as f goes from 0 to
            // Fs/2. For example, 1 kHz at 48 kHz gives AO ≈ −0.874. AO2, rD2a and rD2b are the
            // squares used throughout the polynomials below.
            double AO2 = Math.Pow((AO), 2.0);
            double rD2a = Math.Pow((rD), 2.0);
            double rD2b = Math.Pow((rD2), 2.0);
            ////CALCULATING INTERMEDIATE VALUES
            double C = 1.0 + rD2b + (2.0 * Wc * rD2) - (2.0 * Wc * rD2 * AO2) + (rD2b * AO2) - (2.0 * rD2b * AO) + AO2 + (2.0 * AO);

            //Filter Coefficients
            FilterCoefficientB0 = ((rD2a * AO2 + 2.0 * Wc * rD - 2.0 * rD2a * AO + 1.0 - 2.0 * Wc * rD * AO2 + AO2 + rD2a + 2.0 * AO) / C);

            FilterCoefficientB1 = ((2.0 - 2.0 * rD2a * AO2 + 4.0 * rD2a * AO + 4.0 * AO - 2.0 * rD2a + 2.0 * AO2) / C);

            FilterCoefficientB2 = ((1.0 + 2.0 * Wc * rD * AO2 - 2.0 * Wc * rD + 2.0 * AO + AO2 + rD2a - 2.0 * rD2a * AO + rD2a * AO2) / C);

            // C is the unnormalized a0 term, and every other coefficient was divided by it, so the
            // leading denominator term is exactly 1.
            FilterCoefficientA0 = (1.0);

            FilterCoefficientA1 = ((2.0 - 2.0 * rD2b * AO2 + 4.0 * rD2b * AO + 2.0 * AO2 - 2.0 * rD2b + 4.0 * AO) / C);

            FilterCoefficientA2 = ((1.0 - 2.0 * rD2b * AO + 2.0 * AO + rD2b - 2.0 * Wc * rD2 + AO2 + rD2b * AO2 + 2.0 * Wc * rD2 * AO2) / C);

            // Each sample-rate index has its own slot, so coefficients computed for one rate leave
            // the other rates' values untouched.
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 0] = FilterCoefficientB0;
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 1] = FilterCoefficientB1;
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 2] = FilterCoefficientB2;
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 0] = FilterCoefficientA0;
            // The negation is why the graphing code subtracts these terms. Stored unnegated, they
            // would change the denominator it evaluates and so the plotted response.
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 1] = -FilterCoefficientA1;
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 2] = -FilterCoefficientA2;
        }

        /// <summary>
        /// Low-frequency counterpart of CalculateTrebleShelf1, built from the same A, alpha, rD and
        /// rD2 values. The odd powers of AO change sign in C, and the numerator polynomials differ.
        /// </summary>
        private void CalculateBassShelf(int filterNum, int SampleRateIndex)
        {
            double FilterFrequency = System.Convert.ToDouble(arrFcText[filterNum].Text);
            double FilterGain = System.Convert.ToDouble(arrGainText[filterNum].Text);

            // The gain is limited to just under ±24 dB before conversion, so A stays between about
            // 0.063 and 15.85.
            if (FilterGain < -23.999998092651367)
            {
                FilterGain = -23.999998092651367;
            }
            if (FilterGain > 23.999998092651367)
            {
                FilterGain = 23.999998092651367;
            }


            // Same nudge as the treble shelf. The float literal is widened to double, so the value
            // is only close to 1e-10, but 0 dB never reaches the rD2 ratio.
            if (FilterGain == 0)
            {
                FilterGain = 0.0000000001f;
            }


            double A = Math.Pow(10, (FilterGain * 0.05));

            double alpha;
            double rD, rD2;
            double sqrt2 = Math.Sqrt(2);
            

            //BASS SHELVING - SHAPE PARAMETER/Fc

            double Wc = sqrt2 * 0.5;

            //VALUES FOR FILTER COEFFICIENTS
            double FilterCoefficientB0 = 0, FilterCoefficientB1 = 0, FilterCoefficientB2 = 0, FilterCoefficientA0 = 0, FilterCoefficientA1 = 0, FilterCoefficientA2 = 0;


            //NEEDED FOR SHAPE OF GAIN

            FilterGain = 20 * Math.Log10(A);


            // Same three alpha regimes as the treble shelf: inside ±6 dB, rD2 = A^-1/4. Beyond
            // that, alpha is A/√2 for boosts and A·√2 for cuts.
            if (((FilterGain) > -6) && ((FilterGain) < 6))
            {

                alpha = Math.Sqrt(A);
            }

            else if (A > 1)
            {
                alpha = (A / Math.Sqrt(2.0));
            }

            else
            {
                alpha = (A * Math.Sqrt(2.0));
            }

            // At the −24 dB limit, A ≈ 0.0631, alpha² ≈ 0.00796 and the ratio ≈ (0.00796 −
            // 1)/(0.00398 − 0.00796) ≈ 249. That gives rD2 ≈ 3.97 and rD ≈ 1.0.
            rD2 = Math.Pow((Math.Pow(alpha, 2.0) - 1.0) / (Math.Pow(A, 2.0) - Math.Pow(alpha, 2.0)), 0.25);
            rD = Math.Sqrt(A) * rD2;

            //CALCULATING INTERMEDIATE VALUES
            double AO = Math.Tan(Math.PI * ((FilterFrequency / arrSamplingFrequency[SampleRateIndex]) - 0.25));
            // AO uses the same tan(π(f/Fs − 0.25)) mapping as the treble shelf, so it is 0 at f =
            // Fs/4.
            double AO2 = Math.Pow((AO), 2.0);
            double rD2a = Math.Pow((rD), 2.0);
            double rD2b = Math.Pow((rD2), 2.0);

            ////CALCULATING INTERMEDIATE VALUES
            double C = 2.0 * Wc * rD2 + 1.0 - 2.0 * Wc * rD2 * AO2 + rD2b * AO2 + 2.0 * rD2b * AO + AO2 + rD2b - 2.0 * AO;
            //Filter Coefficients
            FilterCoefficientB0 = -1.0 * (-1.0 - rD2a * AO2 - rD2a - 2.0 * rD2a * AO - AO2 - 2.0 * Wc * rD + 2.0 * Wc * rD * AO * AO + 2.0 * AO) / C;
            FilterCoefficientB1 = -(2.0 - 4.0 * AO - 4.0 * rD2a * AO - 2.0 * rD2a * AO2 - 2.0 * rD2a + 2.0 * AO2) / C;
            FilterCoefficientB2 = (rD2a * AO2 - 2.0 * AO + 1.0 + 2.0 * rD2a * AO - 2.0 * Wc * rD + AO2 + rD2a + 2.0 * Wc * rD * AO * AO) / C;
            // As in the treble shelf, every term was divided by C, so A0 is exactly 1.
            FilterCoefficientA0 = (1.0);
            FilterCoefficientA1 = ((-2.0 + 2.0 * rD2b * AO2 + 4.0 * rD2b * AO - 2.0 * AO2 + 2.0 * rD2b + 4.0 * AO) / C);
            FilterCoefficientA2 = ((rD2b * AO2 - 2.0 * AO + 1.0 + 2.0 * rD2b * AO - 2.0 * Wc * rD2 + AO2 + 2.0 * Wc * rD2 * AO2 + rD2b) / C);

            // The feedback terms are again stored negated to match the subtraction in
            // GetEQValuesForGraphing.
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 0] = FilterCoefficientB0;
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 1] = FilterCoefficientB1;
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 2] = FilterCoefficientB2;
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 0] = FilterCoefficientA0;
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 1] = -FilterCoefficientA1;
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 2] = -FilterCoefficientA2;
        }

        /// <summary>
        /// First-order low-pass ω/(s + ω) or high-pass s/(s + ω), with ω = 2πf, mapped by s = c(1 −
        /// z^-1)/(1 + z^-1). Only b0, b1 and a1 are nonzero. The second-order slots are zeroed so
        /// the shared biquad evaluator sees a first-order section.
        /// </summary>
        private void CalculateButterworth1(bool setHighPass, int filterNum, int SampleRateIndex)
        {
            double FilterFrequency = System.Convert.ToDouble(arrFcText[filterNum].Text);
            double c;
            double tempAngularFrequency = 2.0 * Math.PI * FilterFrequency;
            // c = ω/tan(πf/Fs) prewarps the mapping so the digital corner lands exactly at f. For
            // example, 1 kHz at 48 kHz gives c ≈ 95,860. The tangent is positive and finite only
            // for 0 < f < Fs/2.
            c = tempAngularFrequency / Math.Tan(Math.PI * FilterFrequency / arrSamplingFrequency[SampleRateIndex]);
            double FilterCoefficientB0, FilterCoefficientB1, FilterCoefficientA0;
            //low pass
            if (!setHighPass)
            {
                // Low-pass taps are both ω/(c + ω), giving unity gain at DC. For the 1 kHz
                // example, b0 = b1 ≈ 0.0615 and the stored A[1] ≈ 0.877, so (0.0615 + 0.0615)/(1 −
                // 0.877) ≈ 1.
                FilterCoefficientB0 = tempAngularFrequency / (c + tempAngularFrequency);
                FilterCoefficientB1 = tempAngularFrequency / (c + tempAngularFrequency);
            }
            //high pass
            else
            {
                // High-pass taps are c/(c + ω) and its negative. They cancel at DC (z = 1), so the
                // gain there is 0.
                FilterCoefficientB0 = c / (c + tempAngularFrequency);
                FilterCoefficientB1 = (-1.0 * c) / (c + tempAngularFrequency);
            }
            // The pole term is the same for both types. After negation the stored value is (c −
            // ω)/(c + ω), which lies strictly between −1 and 1 while c and ω are positive.
            FilterCoefficientA0 = (tempAngularFrequency - c) / (c + tempAngularFrequency);
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 0] = FilterCoefficientB0;
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 1] = FilterCoefficientB1;
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 2] = 0;
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 0] = 1; //if the 0 position is 1 then the remaining numbers in the array are expected to be normalized to the 0 position
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 1] = -FilterCoefficientA0;
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 2] = 0;
        }

        /// <summary>
        /// Second-order low- or high-pass from an analog prototype with q = 0.707. num and den hold
        /// the s², s and constant coefficients in that order: high-pass is s²/(s² + (ω/q)s + ω²)
        /// and low-pass is ω² over the same denominator.
        /// </summary>
        private void CalculateButterworth2(bool setHighPass, int filterNum, int SampleRateIndex)
        {
            double FilterFrequency = System.Convert.ToDouble(arrFcText[filterNum].Text);
            //real values for butterworth 2nd order
            double q = 0.707;
            double tempAngularFrequency;
            double[] num = new double[3];
            double[] den = new double[3];

            tempAngularFrequency = 2.0 * Math.PI * (FilterFrequency);
            if (setHighPass)
            {
                num[0] = 1.0;
                num[1] = 0.0;
                num[2] = 0.0;
                den[0] = 1.0;
                den[1] = tempAngularFrequency / q;
                den[2] = Math.Pow(tempAngularFrequency, 2.0);
            }
            else
            {
                num[0] = 0.0;
                num[1] = 0.0;
                num[2] = Math.Pow(tempAngularFrequency, 2.0);
                den[0] = 1.0;
                den[1] = tempAngularFrequency / q;
                den[2] = Math.Pow(tempAngularFrequency, 2.0);
            }
            double tempAngularFrequency2Scaled;
            double tanScalar;
            double tempDenScalar;
            // tanScalar is the prewarped bilinear constant K, the same quantity as c in
            // CalculateButterworth1. The expansions below come from substituting s = K(1 −
            // z^-1)/(1 + z^-1) and clearing (1 + z^-1)².
            tanScalar = (2.0 * Math.PI * FilterFrequency / (Math.Tan(Math.PI * FilterFrequency / arrSamplingFrequency[SampleRateIndex])));

            tempAngularFrequency2Scaled = Math.Pow(tanScalar, 2.0);
            double FilterCoefficientB0, FilterCoefficientB1, FilterCoefficientB2, FilterCoefficientA0, FilterCoefficientA1, FilterCoefficientA2;
            // Each s² term becomes K²(1 − 2z^-1 + z^-2), each s term K(1 − z^-2) and each constant
            // (1 + 2z^-1 + z^-2). The coefficients collect the z^0, z^-1 and z^-2 parts.
            FilterCoefficientB0 = ((num[0] * tempAngularFrequency2Scaled) + num[2] + (num[1] * tanScalar));
            FilterCoefficientB1 = ((-2.0 * num[0] * tempAngularFrequency2Scaled) + (2.0 * num[2]));
            FilterCoefficientB2 = ((-1.0 * num[1] * tanScalar) + (num[0] * tempAngularFrequency2Scaled) + num[2]);
            FilterCoefficientA0 = ((den[0] * tempAngularFrequency2Scaled) + den[2] + (den[1] * tanScalar));
            FilterCoefficientA1 = ((-2.0 * den[0] * tempAngularFrequency2Scaled) + (2.0 * den[2]));
            FilterCoefficientA2 = ((-1.0 * den[1] * tanScalar) + (den[0] * tempAngularFrequency2Scaled) + den[2]);

            // The raw A0 is written into the array and kept as the divisor. The slot is
            // overwritten below with A0/A0, that is 1, after every coefficient has been scaled.
            tempDenScalar = (arrFilterCoefficientsA[filterNum, SampleRateIndex, 0] = FilterCoefficientA0);

            arrFilterCoefficientsB[filterNum, SampleRateIndex, 0] = FilterCoefficientB0 / tempDenScalar;
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 1] = FilterCoefficientB1 / tempDenScalar;
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 2] = FilterCoefficientB2 / tempDenScalar;
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 0] = (FilterCoefficientA0 / tempDenScalar);
            // The negated, normalized feedback terms follow the storage form the graphing code
            // subtracts.
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 1] = -(FilterCoefficientA1 / tempDenScalar);
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 2] = -(FilterCoefficientA2 / tempDenScalar);

        }

        /// <summary>
        /// Second-order Linkwitz–Riley section. The denominator s² + 2ωs + ω² equals (s + ω)², a
        /// double real pole at ω, which is q = 0.5 in the Butterworth form. The numerators are s²
        /// for high-pass and ω² for low-pass.
        /// </summary>
        private void CalculateLinkwitzRiley(bool setHighPass, int filterNum, int SampleRateIndex)
        {
            double tempAngularFrequency, tanScalar, tempAngularFrequency2Scaled, tempDenScalar;
            double[] num = new double[3];
            double[] den = new double[3];
            double FilterFrequency;
            FilterFrequency = System.Convert.ToDouble(arrFcText[filterNum].Text);
            tempAngularFrequency = 2.0 * Math.PI * FilterFrequency;

            if (setHighPass)
            {
                //Num values
                num[0] = 1.0;
                num[1] = 0.0;
                num[2] = 0.0;
                //Den values
                den[0] = 1.0;
                den[1] = 2.0 * tempAngularFrequency;
                den[2] = Math.Pow(tempAngularFrequency, 2.0);
            }
            else
            {
                //Num values
                num[0] = 0.0;
                num[1] = 0.0;
                num[2] = Math.Pow(tempAngularFrequency, 2.0);
                //Den values
                den[0] = 1.0;
                den[1] = 2.0 * tempAngularFrequency;
                den[2] = Math.Pow(tempAngularFrequency, 2.0);
            }
            // Same prewarped bilinear constant as in the Butterworth methods.
            tanScalar = (2.0 * Math.PI * FilterFrequency / (Math.Tan(Math.PI * FilterFrequency / arrSamplingFrequency[SampleRateIndex])));
            tempAngularFrequency2Scaled = Math.Pow(tanScalar, 2.0);

            //Filter Coefficient values
            double FilterCoefficientB0, FilterCoefficientB1, FilterCoefficientB2, FilterCoefficientA0, FilterCoefficientA1, FilterCoefficientA2;
            // The divisor is computed first and folded into every coefficient, so A0 is set to 1
            // directly instead of being divided by itself.
            tempDenScalar = ((den[0] * tempAngularFrequency2Scaled) + den[2] + (den[1] * tanScalar));

            FilterCoefficientB0 = (((num[0] * tempAngularFrequency2Scaled) + num[2] + (num[1] * tanScalar)) / tempDenScalar);
            FilterCoefficientB1 = (((-2.0 * num[0] * tempAngularFrequency2Scaled) + (2.0 * num[2])) / tempDenScalar);
            FilterCoefficientB2 = (((-1.0 * num[1] * tanScalar) + (num[0] * tempAngularFrequency2Scaled) + num[2]) / tempDenScalar);
            FilterCoefficientA0 = 1;
            FilterCoefficientA1 = ((-2.0 * den[0] * tempAngularFrequency2Scaled) + (2.0 * den[2])) / tempDenScalar;
            FilterCoefficientA2 = ((-1.0 * den[1] * tanScalar) + (den[0] * tempAngularFrequency2Scaled) + den[2]) / tempDenScalar;

            arrFilterCoefficientsB[filterNum, SampleRateIndex, 0] = FilterCoefficientB0;
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 1] = FilterCoefficientB1;
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 2] = FilterCoefficientB2;
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 0] = FilterCoefficientA0;
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 1] = -FilterCoefficientA1;
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 2] = -FilterCoefficientA2;
        }

        /// <summary>
        /// Second-order Chebyshev section using the ripple text box: its magnitude sets the ripple
        /// depth and its sign chooses how DC gain is scaled. The pole pair is found for a
        /// unit-frequency prototype, scaled to ω = 2πf and then bilinear-mapped as in
        /// CalculateButterworth2.
        /// </summary>
        private void CalculateChebychev(bool setHighPass,int filterNum, int SampleRateIndex)
        {
            double FilterFrequency = System.Convert.ToDouble(arrFcText[filterNum].Text);
            double Rp = System.Convert.ToDouble(arrPbrText[filterNum].Text);
            double temp1, eps, vo, B, C, uo, x0, tempAngularFrequency, tanScalar, tempAngularFrequency2Scaled, tempDenScalar;
            bool set_iflo_or_ihi;
            double[] num = new double[3];
            double[] den = new double[3];
            // A positive ripple value sets the flag that lowers the DC gain by the ripple depth
            // below. Zero or negative values leave the DC gain at 1.
            if (Rp > 0)
            {
                set_iflo_or_ihi = true;
            }
            else
            {
                set_iflo_or_ihi = false;
            }
            temp1 = Math.Abs(Rp);
            tempAngularFrequency = 2.0 * Math.PI * FilterFrequency;

            /*---------- Compute the equivalent low pass filter parameters ----------*/
            eps = Math.Sqrt(Math.Pow(10.0, (temp1 / 10.0)) - 1);
            vo = 1.0 / eps;
            // eps is the ripple factor sqrt(10^(|Rp|/10) − 1), and uo = asinh(1/eps)/2, where 2 is
            // the filter order. For example, Rp = 1 dB gives eps ≈ 0.509 and uo ≈ 0.714.
            uo = Math.Log(vo + Math.Sqrt(Math.Pow(vo, 2) + 1.0)) * 0.5;

            /*---------- Now sequentially iterate around the s-plane ------------*/

            // B is minus the sum of the two poles, so the s term is positive and the poles lie in
            // the left half plane.
            B = -Math.Sinh(uo) * (Math.Cos((135.0 * Math.PI) / 180.0) + Math.Cos((225.0 * Math.PI) / 180.0));
            // C is the product of the two poles at 135° and 225°, sinh(uo)·cosθ ± j·cosh(uo)·sinθ.
            // It reduces to (sinh²uo + cosh²uo)/2. For Rp = 1 dB, B ≈ 1.098 and C ≈ 1.103.
            C = Math.Sinh(uo) * Math.Cos((135.0 * Math.PI) / 180.0) * Math.Sinh(uo) * Math.Cos((225.0 * Math.PI) / 180.0)
                - Math.Cosh(uo) * Math.Sin((135.0 * Math.PI) / 180.0) * Math.Cosh(uo) * Math.Sin((225.0 * Math.PI) / 180.0);
            // With x0 equal to C, the low-pass prototype x0/(s² + Bs + C) has a DC gain of 1.
            x0 = C;

            if (set_iflo_or_ihi)
            {
                // Dividing by sqrt(1 + eps²) places DC at the bottom of the ripple, −Rp dB. For 1
                // dB the factor is ≈ 0.891.
                x0 /= Math.Sqrt(1.0 + Math.Pow(eps, 2.0));
            }
            if (setHighPass)
            {
                // High-pass comes from substituting 1/s into the prototype and dividing through by
                // C. The high-frequency gain becomes x0/C, and the lower terms become ωB/C and
                // ω²/C.
                num[0] = x0 / C;
                num[1] = 0.0;
                num[2] = 0.0;
                den[0] = 1.0;
                den[1] = (tempAngularFrequency * B) / C;
                den[2] = (Math.Pow(tempAngularFrequency, 2.0)) / C;
            }
            else
            {
                // Low-pass scales the prototype by s → s/ω, so B gains one factor of ω and C gains
                // two.
                num[0] = 0.0;
                num[1] = 0.0;
                num[2] = (x0 * Math.Pow(tempAngularFrequency, 2.0));
                den[0] = 1.0;
                den[1] = (tempAngularFrequency * B);
                den[2] = (C * (Math.Pow(tempAngularFrequency, 2.0)));
            }


            // With zero ripple, eps is 0 and vo, uo, B and C above are not finite. This branch
            // discards them and writes a pass-through section with b0 = A0 = 1 and every other
            // term 0.
            if (temp1 == 0)
            {
                arrFilterCoefficientsB[filterNum, SampleRateIndex, 0] = 1.0;
                arrFilterCoefficientsB[filterNum, SampleRateIndex, 1] = 0;
                arrFilterCoefficientsB[filterNum, SampleRateIndex, 2] = 0;
                arrFilterCoefficientsA[filterNum, SampleRateIndex, 0] = 1.0;
                arrFilterCoefficientsA[filterNum, SampleRateIndex, 1] = 0;
                arrFilterCoefficientsA[filterNum, SampleRateIndex, 2] = 0;
            }
            else
            {
                // Same bilinear constant and expansion as CalculateButterworth2.
                tanScalar = (2.0 * Math.PI * FilterFrequency / (Math.Tan(Math.PI * FilterFrequency / arrSamplingFrequency[SampleRateIndex])));

                tempAngularFrequency2Scaled = (Math.Pow(tanScalar, 2.0));

                //Filter Coefficient values
                double FilterCoefficientB0, FilterCoefficientB1, FilterCoefficientB2, FilterCoefficientA0, FilterCoefficientA1, FilterCoefficientA2;
                FilterCoefficientB0 = ((num[0] * tempAngularFrequency2Scaled) + num[2] + (num[1] * tanScalar));
                FilterCoefficientB1 = ((-2.0 * num[0] * tempAngularFrequency2Scaled) + (2.0 * num[2]));
                FilterCoefficientB2 = ((-1.0 * num[1] * tanScalar) + (num[0] * tempAngularFrequency2Scaled) + num[2]);
                FilterCoefficientA0 = ((den[0] * tempAngularFrequency2Scaled) + den[2] + (den[1] * tanScalar));
                FilterCoefficientA1 = ((-2.0 * den[0] * tempAngularFrequency2Scaled) + (2.0 * den[2]));
                FilterCoefficientA2 = ((-1.0 * den[1] * tanScalar) + (den[0] * tempAngularFrequency2Scaled) + den[2]);

                // The raw A0 is the divisor, so the stored A0 below is A0/A0 = 1.
                tempDenScalar = (FilterCoefficientA0);


                arrFilterCoefficientsB[filterNum, SampleRateIndex, 0] = (FilterCoefficientB0 / tempDenScalar);
                arrFilterCoefficientsB[filterNum, SampleRateIndex, 1] = (FilterCoefficientB1 / tempDenScalar);
                arrFilterCoefficientsB[filterNum, SampleRateIndex, 2] = (FilterCoefficientB2 / tempDenScalar);
                arrFilterCoefficientsA[filterNum, SampleRateIndex, 0] = (FilterCoefficientA0 / tempDenScalar);
                arrFilterCoefficientsA[filterNum, SampleRateIndex, 1] = -(FilterCoefficientA1 / tempDenScalar);
                arrFilterCoefficientsA[filterNum, SampleRateIndex, 2] = -(FilterCoefficientA2 / tempDenScalar);
            }
        }

        /// <summary>
        /// Same second-order high/low-pass mapping as CalculateButterworth2, except that q is read
        /// from the Q text box. A smaller q enlarges the s coefficient ω/q and damps the pole pair
        /// more.
        /// </summary>
        private void CalculateVariableQ(bool setHighPass, int filterNum, int SampleRateIndex)
        {
            double FilterFrequency = System.Convert.ToDouble(arrFcText[filterNum].Text);
            double temp_q = System.Convert.ToDouble(arrQText[filterNum].Text);
            double tempAngularFrequency;
            double[] num = new double[3];
            double[] den = new double[3];

            tempAngularFrequency = 2.0 * Math.PI * (FilterFrequency);
            if (setHighPass)
            {
                num[0] = 1.0;
                num[1] = 0.0;
                num[2] = 0.0;
                den[0] = 1.0;
                den[1] = tempAngularFrequency / temp_q;
                den[2] = Math.Pow(tempAngularFrequency, 2.0);
            }
            else
            {
                num[0] = 0.0;
                num[1] = 0.0;
                num[2] = Math.Pow(tempAngularFrequency, 2.0);
                den[0] = 1.0;
                den[1] = tempAngularFrequency / temp_q;
                den[2] = Math.Pow(tempAngularFrequency, 2.0);
            }
            double tempAngularFrequency2Scaled;
            double tanScalar;
            double tempDenScalar;
            tanScalar = (2.0 * Math.PI * FilterFrequency / (Math.Tan(Math.PI * FilterFrequency / arrSamplingFrequency[SampleRateIndex])));

            tempAngularFrequency2Scaled = Math.Pow(tanScalar, 2.0);
            double FilterCoefficientB0, FilterCoefficientB1, FilterCoefficientB2, FilterCoefficientA0, FilterCoefficientA1, FilterCoefficientA2;
            FilterCoefficientB0 = ((num[0] * tempAngularFrequency2Scaled) + num[2] + (num[1] * tanScalar));
            FilterCoefficientB1 = ((-2.0 * num[0] * tempAngularFrequency2Scaled) + (2.0 * num[2]));
            FilterCoefficientB2 = ((-1.0 * num[1] * tanScalar) + (num[0] * tempAngularFrequency2Scaled) + num[2]);
            FilterCoefficientA0 = ((den[0] * tempAngularFrequency2Scaled) + den[2] + (den[1] * tanScalar));
            FilterCoefficientA1 = ((-2.0 * den[0] * tempAngularFrequency2Scaled) + (2.0 * den[2]));
            FilterCoefficientA2 = ((-1.0 * den[1] * tanScalar) + (den[0] * tempAngularFrequency2Scaled) + den[2]);

            tempDenScalar = (arrFilterCoefficientsA[filterNum, SampleRateIndex, 0] = FilterCoefficientA0);

            arrFilterCoefficientsB[filterNum, SampleRateIndex, 0] = FilterCoefficientB0 / tempDenScalar;
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 1] = FilterCoefficientB1 / tempDenScalar;
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 2] = FilterCoefficientB2 / tempDenScalar;

            arrFilterCoefficientsA[filterNum, SampleRateIndex, 0] = FilterCoefficientA0 / tempDenScalar;
            // Unary minus binds first, so this is (−A1)/A0, the same value as the parenthesized
            // form in CalculateButterworth2.
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 1] = -FilterCoefficientA1 / tempDenScalar;
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 2] = -FilterCoefficientA2 / tempDenScalar;
        }

        /// <summary>
        /// Same structure as CalculateVariableQ with q fixed at 0.58, below the 0.707 used by
        /// CalculateButterworth2, so the pole pair is more damped.
        /// </summary>
        private void CalculateBessel(bool setHighPass, int filterNum, int SampleRateIndex)
        {
            double FilterFrequency = System.Convert.ToDouble(arrFcText[filterNum].Text);
            double temp_q = .58;
            double tempAngularFrequency;
            double[] num = new double[3];
            double[] den = new double[3];

            tempAngularFrequency = 2.0 * Math.PI * (FilterFrequency);
            if (setHighPass)
            {
                num[0] = 1.0;
                num[1] = 0.0;
                num[2] = 0.0;
                den[0] = 1.0;
                den[1] = tempAngularFrequency / temp_q;
                den[2] = Math.Pow(tempAngularFrequency, 2.0);
            }
            else
            {
                num[0] = 0.0;
                num[1] = 0.0;
                num[2] = Math.Pow(tempAngularFrequency, 2.0);
                den[0] = 1.0;
                den[1] = tempAngularFrequency / temp_q;
                den[2] = Math.Pow(tempAngularFrequency, 2.0);
            }
            double tempAngularFrequency2Scaled;
            double tanScalar;
            double tempDenScalar;
            tanScalar = (2.0 * Math.PI * FilterFrequency / (Math.Tan(Math.PI * FilterFrequency / arrSamplingFrequency[SampleRateIndex])));

            tempAngularFrequency2Scaled = Math.Pow(tanScalar, 2.0);
            double FilterCoefficientB0, FilterCoefficientB1, FilterCoefficientB2, FilterCoefficientA0, FilterCoefficientA1, FilterCoefficientA2;
            FilterCoefficientB0 = ((num[0] * tempAngularFrequency2Scaled) + num[2] + (num[1] * tanScalar));
            FilterCoefficientB1 = ((-2.0 * num[0] * tempAngularFrequency2Scaled) + (2.0 * num[2]));
            FilterCoefficientB2 = ((-1.0 * num[1] * tanScalar) + (num[0] * tempAngularFrequency2Scaled) + num[2]);
            FilterCoefficientA0 = ((den[0] * tempAngularFrequency2Scaled) + den[2] + (den[1] * tanScalar));
            FilterCoefficientA1 = ((-2.0 * den[0] * tempAngularFrequency2Scaled) + (2.0 * den[2]));
            FilterCoefficientA2 = ((-1.0 * den[1] * tanScalar) + (den[0] * tempAngularFrequency2Scaled) + den[2]);

            tempDenScalar = (arrFilterCoefficientsA[filterNum, SampleRateIndex, 0] = FilterCoefficientA0);

            arrFilterCoefficientsB[filterNum, SampleRateIndex, 0] = FilterCoefficientB0 / tempDenScalar;
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 1] = FilterCoefficientB1 / tempDenScalar;
            arrFilterCoefficientsB[filterNum, SampleRateIndex, 2] = FilterCoefficientB2 / tempDenScalar;

            arrFilterCoefficientsA[filterNum, SampleRateIndex, 0] = FilterCoefficientA0 / tempDenScalar;
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 1] = -FilterCoefficientA1 / tempDenScalar;
            arrFilterCoefficientsA[filterNum, SampleRateIndex, 2] = -FilterCoefficientA2 / tempDenScalar;
        }

        /// <summary>
        /// Refreshes the charts. For every checked filter, it fetches that filter's response
        /// through GetEQValuesForGraphing and writes the per-filter curves and the running-product
        /// curves. With no filter checked, it resets series1–3 to a flat 0 on the same frequency
        /// grid.
        /// </summary>
        private void DrawFilterGraph()
        {
            int SelectedFilter = -1;
            //Initializing chart properties.....   


            //New Palett
            System.Drawing.Color[] Colors = {
                                                System.Drawing.Color.FromArgb(185, 255, 0, 0)
                                            };
            chartControl1.Palette = ChartColorPalette.Custom;
            chartControl1.Model.ColorModel.CustomColors = Colors;
            // The arrays get Fs/2 entries (24,000 at 48 kHz), far more than the
            // Fs/intFreqIncrement points the loops fill (187 at 48 kHz with step 256).
            int VisibleNyquistFrequency = (int)(dblCurrentSampleFrequency * 0.5);
            // SelectedFilter records only the first checked filter, and it is used only to tell
            // whether any filter is checked.
            for (int j = 0; j < intNoOfFilters; j++)
            {
                if (chkFilterStatus[j].Checked)
                {
                    SelectedFilter = j;
                    break;
                }
            }

            //Need to change graph resolution in case of 192khz sampling frequency
            int intFreqIncrement=0;
            // Rate index 0 divides by 128 instead of 256, which doubles the number of plotted
            // points for that rate. GetEQValuesForGraphing picks its step the same way.
            if (intCurrentRateIndex == 0)
            {
                intFreqIncrement = 128;
            }
            else
            {
                intFreqIncrement = 256;
            }
            arrGraphGainValues = new Complex[VisibleNyquistFrequency];
            arrGraphFrequencyValues = new double[VisibleNyquistFrequency];
            // The running product restarts at 1 + 0j on every redraw, so each checked filter
            // multiplies in once. Multiplying complex responses adds their dB gains and phase
            // angles.
            if (intNoOfFilters > 1)
            {
                arrCompositeGraphGainValues = new Complex[VisibleNyquistFrequency];
                for (int u = 0; u < VisibleNyquistFrequency; u++)
                {
                    arrCompositeGraphGainValues[u] = new Complex(1, 0);
                }
            }
            // Until blnInitializedListCheckBoxes is set, symbols and labels at chartControl2 style
            // slot 5 and at intInc·1 through intInc·10 are hidden for every filter series. This
            // method never sets the flag itself.
            if (!blnInitializedListCheckBoxes)
            {
                for (int i = 0; i < intNoOfFilters; i++)
                {
                    //Hiding the major gridline's labels and unchecking the checkboxes 
                    for (int k = 0; k <= 10; k++)
                    {
                        int val;
                        if (k == 0)
                        {
                            val = 5;
                        }
                        else
                        {
                            val = intInc * k;
                        }                        
                        if (chartControl2.Series[i].Styles[val].HasSymbol == true)
                        {
                            chartControl2.Series[i].Styles[val].Symbol.Shape = ChartSymbolShape.None;
                            chartControl2.Series[i].Styles[val].DisplayText = false;
                        }
                    }
                }
            }
            if (SelectedFilter != -1)
            {
                //Calculating filter gain and plotting cumulative graph and individual filter graph
                for (int index = 0; index < intNoOfFilters; index++)
                {
                    if (chkFilterStatus[index].Checked)
                    {
                        // This overwrites the shared arrGraph arrays, so the values must be read
                        // in this iteration before the next checked filter replaces them.
                        GetEQValuesForGraphing(index);
                        if (intNoOfFilters > 1)
                        {
                            for (int x = 0; x < (int)(dblCurrentSampleFrequency / intFreqIncrement); x++)
                            {
                                double overallDBGain;
                                double individualDBGain;
                                double compTempPhaseAngle;
                                double indivTempPhaseAngle;

                                // The composite is multiplied before it is read, so series1 holds
                                // the product of the filters checked so far. After the last
                                // checked filter, it shows the whole cascade.
                                arrCompositeGraphGainValues[x] *= arrGraphGainValues[x];
                                overallDBGain = 20 * Math.Log10(arrCompositeGraphGainValues[x].Abs());
                                individualDBGain = 20 * Math.Log10(arrGraphGainValues[x].Abs());
                                compTempPhaseAngle = 180 * arrCompositeGraphGainValues[x].Angle() / Math.PI;
                                indivTempPhaseAngle = 180 * arrGraphGainValues[x].Angle() / Math.PI;
                                DisplayFrequencySeries[index].Points[x].X = arrGraphFrequencyValues[x];
                                series1.Points[x].X = arrGraphFrequencyValues[x];
                                // Points above Nyquist are drawn at 0 dB. GetEQValuesForGraphing
                                // only holds the last valid gain there, so the phase series still
                                // shows that held value.
                                if (arrGraphFrequencyValues[x] > (dblCurrentSampleFrequency * 0.5))
                                {
                                    series1.Points[x].YValues[0] = 0;
                                    DisplayFrequencySeries[index].Points[x].YValues[0] = 0;
                                }
                                else
                                {
                                    DisplayFrequencySeries[index].Points[x].YValues[0] = individualDBGain;
                                    series1.Points[x].YValues[0] = overallDBGain;
                                }
                                // The DisplayLinearFrequencySeries and series2 get the same dB
                                // values and the same masking above Nyquist as
                                // DisplayFrequencySeries and series1.
                                DisplayLinearFrequencySeries[index].Points[x].X = arrGraphFrequencyValues[x];
                                series2.Points[x].X = arrGraphFrequencyValues[x];
                                if (arrGraphFrequencyValues[x] > (dblCurrentSampleFrequency * 0.5))
                                {
                                    series2.Points[x].YValues[0] = 0;
                                    DisplayLinearFrequencySeries[index].Points[x].YValues[0] = 0;
                                }
                                else
                                {
                                    DisplayLinearFrequencySeries[index].Points[x].YValues[0] = individualDBGain;
                                    series2.Points[x].YValues[0] = overallDBGain;
                                }
                                series3.Points[x].X = arrGraphFrequencyValues[x];
                                series3.Points[x].YValues[0] = compTempPhaseAngle;
                                DisplayPhaseSeries[index].Points[x].X = arrGraphFrequencyValues[x];
                                DisplayPhaseSeries[index].Points[x].YValues[0] = indivTempPhaseAngle;
                            }
                        }
                        else
                        {
                            // With only one filter in the list, no composite array is allocated,
                            // so the filter's own response goes straight to series1–3.
                            for (int x = 0; x < (int)(dblCurrentSampleFrequency / intFreqIncrement); x++)
                            {
                                double overallDBGain;
                                double tempPhaseAngle;
                                overallDBGain = 20 * Math.Log10(arrGraphGainValues[x].Abs());
                                tempPhaseAngle = 180 * arrGraphGainValues[x].Angle() / Math.PI;
                                series1.Points[x].X = arrGraphFrequencyValues[x];
                                if (arrGraphFrequencyValues[x] > (dblCurrentSampleFrequency * 0.5))
                                {
                                    series1.Points[x].YValues[0] = 0;
                                }
                                else
                                {
                                    series1.Points[x].YValues[0] = overallDBGain;
                                }
                                series2.Points[x].X = arrGraphFrequencyValues[x];
                                series2.Points[x].YValues[0] = overallDBGain;
                                if (arrGraphFrequencyValues[x] > (dblCurrentSampleFrequency * 0.5))
                                {
                                    series2.Points[x].YValues[0] = 0;
                                }
                                else
                                {
                                    series2.Points[x].YValues[0] = overallDBGain;
                                }
                                series3.Points[x].X = arrGraphFrequencyValues[x];
                                series3.Points[x].YValues[0] = tempPhaseAngle;
                            }
                        }
                    }
                }
            }
            else
            {
                // No filter is checked: the first point sits at 1 Hz and the rest follow the same
                // 2^(x/10) grid as GetEQValuesForGraphing, all with a value of 0.
                series1.Points[0].X = 1;
                series1.Points[0].YValues[0] = 0;
                series2.Points[0].X = 1;
                series2.Points[0].YValues[0] = 0;
                series3.Points[0].X = 1;
                series3.Points[0].YValues[0] = 0;
                double counter = 0.0;
                for (int x = 1; x < (int)(dblCurrentSampleFrequency / intFreqIncrement); x++)
                {
                    counter += 0.1;
                    series1.Points[x].X = Math.Pow(2.0, counter);
                    series1.Points[x].YValues[0] = 0;
                    series2.Points[x].X = Math.Pow(2.0, counter);
                    series2.Points[x].YValues[0] = 0;
                    series3.Points[x].X = Math.Pow(2.0, counter);
                    series3.Points[x].YValues[0] = 0;
                }
            }
        }



        /// <summary>
        /// Evaluates one filter's stored biquad at the current rate index along the unit circle as
        /// H = (B0 + B1·z^-1 + B2·z^-2)/(1 − A1·z^-1 − A2·z^-2). The subtraction is why the
        /// Calculate methods store A1 and A2 negated. DrawFilterGraph must already have allocated
        /// arrGraphGainValues and arrGraphFrequencyValues with at least Fs/intFreqIncrement
        /// entries.
        /// </summary>
        private void GetEQValuesForGraphing(int filterNum)
        {
            Complex zInverse, zInverse2;
            Complex one = new Complex(1, 0);
            Complex imaginaryUnit = new Complex(0, 1);
            double tempFrequency = 1;
            double counter=0;
            int intFreqIncrement=0;
            // The step must match the one chosen in DrawFilterGraph, because both loops bound
            // their indexes by Fs/intFreqIncrement.
            if (intCurrentRateIndex == 0 )
            {
                intFreqIncrement = 128;
            }
            else
            {
                intFreqIncrement = 256;
            }
            // The first point is fixed at 1 Hz; the loop below continues with 2^0.1 Hz, 2^0.2 Hz
            // and so on.
            arrGraphFrequencyValues[0] = tempFrequency;
            // z^-1 = cos(w) - j sin(w), with w = 2*pi*f/Fs. zInverse2 is z^-2 at twice that
            // angle.
            zInverse = Math.Cos(2 * Math.PI * arrGraphFrequencyValues[0] / dblCurrentSampleFrequency) - (imaginaryUnit * Math.Sin(2 * Math.PI * arrGraphFrequencyValues[0] / dblCurrentSampleFrequency));
            zInverse2 = Math.Cos(2 * 2 * Math.PI * arrGraphFrequencyValues[0] / dblCurrentSampleFrequency) - (imaginaryUnit * Math.Sin(2 * 2 * Math.PI * arrGraphFrequencyValues[0] / dblCurrentSampleFrequency));
            arrGraphGainValues[0] = (arrFilterCoefficientsB[filterNum, intCurrentRateIndex, 0] + (arrFilterCoefficientsB[filterNum, intCurrentRateIndex, 1] * zInverse) + (arrFilterCoefficientsB[filterNum, intCurrentRateIndex, 2] * zInverse2)) / (one - (1 * arrFilterCoefficientsA[filterNum, intCurrentRateIndex, 1] * zInverse) - (1 * arrFilterCoefficientsA[filterNum, intCurrentRateIndex, 2] * zInverse2));
            // Points are a tenth of an octave apart: index x is 2^(x/10) Hz, so x = 100 is 1024
            // Hz. At 48 kHz with step 256, the last index 186 is about 397 kHz, well past Nyquist.
            for (int x = 1; x < (int)(dblCurrentSampleFrequency / intFreqIncrement); x++)
            {
                counter += 0.1;
                arrGraphFrequencyValues[x] = Math.Pow(2, counter);
                // For example, at f = Fs/4, z^-1 = −j and z^-2 = −1, so H = (B0 − B2 − j·B1)/(1 +
                // A2 + j·A1).
                zInverse = Math.Cos(2 * Math.PI * arrGraphFrequencyValues[x] / dblCurrentSampleFrequency) - (imaginaryUnit * Math.Sin(2 * Math.PI * arrGraphFrequencyValues[x] / dblCurrentSampleFrequency));
                zInverse2 = Math.Cos(2 * 2 * Math.PI * arrGraphFrequencyValues[x] / dblCurrentSampleFrequency) - (imaginaryUnit * Math.Sin(2 * 2 * Math.PI * arrGraphFrequencyValues[x] / dblCurrentSampleFrequency));
                arrGraphGainValues[x] = (arrFilterCoefficientsB[filterNum, intCurrentRateIndex, 0] + (arrFilterCoefficientsB[filterNum, intCurrentRateIndex, 1] * zInverse) + (arrFilterCoefficientsB[filterNum, intCurrentRateIndex, 2] * zInverse2)) / (one - (1 * arrFilterCoefficientsA[filterNum, intCurrentRateIndex, 1] * zInverse) - (1 * arrFilterCoefficientsA[filterNum, intCurrentRateIndex, 2] * zInverse2));
                // Above Nyquist, each point copies its predecessor. From the first such point
                // onward (x = 146 at 48 kHz, about 24.8 kHz), every value equals the last gain at
                // or below Nyquist.
                if (arrGraphFrequencyValues[x] > (dblCurrentSampleFrequency * 0.5))
                {
                    arrGraphGainValues[x] = arrGraphGainValues[x - 1];
                }
            }
        }
        
    }
}
