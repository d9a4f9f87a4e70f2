/*
 * Evaluates polynomials stored as coefficients in ascending degree (a0 + a1*x + ... + an*x^n). It
 * also rewrites a polynomial p into the coefficients of p(scale*x + shift). Transform works on raw
 * pointers. LinearTrans has a checked array version, a shorthand that takes the degree from the
 * input length, and an unchecked pointer version; both expand each power with binomial
 * coefficients from PascalTriangle.Default.
 */
using System;

namespace AutoWL
{
    internal static class Polynom
    {
        #region Примитивы.

        /// <summary>
        /// Keeps a running power of x instead of nesting the terms. pCoeffs must point to pow + 1
        /// values, and pow 0 returns the first one. For coefficients 1, 2, 3 and x = 2 the result
        /// is 1 + 2*2 + 3*4 = 17.
        /// </summary>
        public static unsafe double Transform(double x, double* pCoeffs, int pow)
        {
            if (pow < 0)
                throw new ArgumentOutOfRangeException("pow", "Should be greater than or equal to 0.");

            var length = pow + 1;
            var pCoeff = pCoeffs;
            var pEnd = pCoeffs + length;

            var xPow = 1.0;

            var result = *pCoeff;
            pCoeff++;

            while (pCoeff < pEnd)
            {
                xPow *= x;

                result += xPow * (*pCoeff);
                pCoeff++;
            }

            return result;
        }

        /// <summary>
        /// Линейное преобразование (scale*x + shift) многочлена степени pow с коэффициентами в inCoeffs в многочлен pow с коэффициентами в outCoeffs.
        /// Размеры inCoeffs и outCoeffs - pow + 1.
        /// </summary>
        public static void LinearTrans(double[] outCoeffs, double[] inCoeffs, int pow, double shift, double scale)
        {
            // The upper bound keeps every GetC(i, degree) request within the triangle's N rows.
            if (0 > pow || pow > PascalTriangle.Default.N - 1)
                throw new ArgumentOutOfRangeException("pow", String.Format("Should be in range [0, {0}].", PascalTriangle.Default.N - 1));

            if (inCoeffs.Length != pow + 1)
                throw new ArgumentOutOfRangeException("inCoeffs", "Length of this array should be equal to pow + 1.");
            if (outCoeffs.Length != pow + 1)
                throw new ArgumentOutOfRangeException("outCoeffs", "Length of this array should be equal to pow + 1.");

            // Because the output is cleared before any input is read, outCoeffs must be a
            // different array from inCoeffs.
            Array.Clear(outCoeffs, 0, outCoeffs.Length);

            var scalePow = 1.0; // scale^(0...pow)
            for (int degree = 0; degree <= pow; degree++) // p(x) = a0 + ... + an*x^n
            {
                var shiftPow = 1.0; // shift^(0 ... pow)
                // The coefficient of x^degree gathers every input term of degree i >= degree, and
                // shiftPow equals shift^(i - degree). For p(y) = y^2 with scale 2 and shift 1 this
                // yields 1, 4, 4, which is (2x + 1)^2.
                for (int i = degree; i <= pow; i++)
                {
                    outCoeffs[degree] += PascalTriangle.Default.GetC(i, degree) * inCoeffs[i] * scalePow * shiftPow; // С(i, degree)*inCoeffs[i]*scale^degree*shift^(i-degree)
                    shiftPow *= shift;
                }
                scalePow *= scale;
            }
        }

        /// <summary>
        /// Вызывает полную версию с параметром pow = inCoeffs.Length - 1.
        /// </summary>
        public static void LinearTrans(double[] outCoeffs, double[] inCoeffs, double shift, double scale)
        {
            LinearTrans(outCoeffs, inCoeffs, inCoeffs.Length - 1, shift, scale);
        }

        /// <summary>
        /// Nothing checks lengths here. Both pointers must reach pow + 1 doubles and must not
        /// overlap, because each output slot is zeroed before the inputs of that degree and above
        /// are read.
        /// </summary>
        public static unsafe void LinearTrans(double* pOutCoeffs, double* pInCoeffs, int pow, double shift, double scale)
        {
            if (0 > pow || pow > PascalTriangle.Default.N - 1)
                throw new ArgumentOutOfRangeException("pow", String.Format("Should be in range [0, {0}].", PascalTriangle.Default.N - 1));

            var scalePow = 1.0; // scale^(0...pow)
            for (int degree = 0; degree <= pow; degree++) // p(x) = a0 + ... + an*x^n
            {
                var shiftPow = 1.0; // shift^(0 ... pow)
                *(pOutCoeffs + degree) = 0.0;

                for (int i = degree; i <= pow; i++)
                {
                    *(pOutCoeffs + degree) += (*(pInCoeffs + i))
                                              * PascalTriangle.Default.GetC(i, degree)
                                              * scalePow * shiftPow; // pOutCoeffs[degree] += pInCoeffs[i]*С(i, degree)*scale^degree*shift^(i-degree)
                    shiftPow *= shift;
                }
                scalePow *= scale;
            }
        }

        #endregion
    }
}
