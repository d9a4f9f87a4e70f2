// Stand-in for the in-house numerical methods library: the least-squares polynomial fit AutoWL's
// function-device path uses (CalibratorIspHelper.FitPolynomialByPoints), handed on to
// MathNet.Numerics. Evaluate gives the coefficients in ascending order (a0 + a1*x + ...).
using System.Collections.Generic;
using MathNet.Numerics;

namespace NumericalMethods.Approximation
{
    public class PolynomialLeastSquareFit
    {
        private readonly int _pow;
        private readonly List<double> _xs = new List<double>();
        private readonly List<double> _ys = new List<double>();

        public PolynomialLeastSquareFit(int pow)
        {
            _pow = pow;
        }

        public void AccumulatePoint(double x, double y)
        {
            _xs.Add(x);
            _ys.Add(y);
        }

        public double[] Evaluate()
        {
            return Fit.Polynomial(_xs.ToArray(), _ys.ToArray(), _pow);
        }
    }
}
