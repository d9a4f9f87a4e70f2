/*
 * Accepts a bound value only when GetDouble can turn it into a double. Otherwise it fails with
 * Error or, when that is empty, a localized default. DoubleCompareRule reuses GetDouble.
 */
using System.Linq;
using System.Windows.Controls;
using System.Globalization;
using AutoWL.Cultures;

namespace AutoWL.Rules
{
    public class IsDoubleRule : ValidationRule
    {
        public string Error { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            double? result = GetDouble(value);
            if (!result.HasValue)
            {
                string error = Error;
                if (string.IsNullOrEmpty(error))
                    error = Resources.Error_NotADouble;

                return new ValidationResult(false, error);
            }
                       
            return ValidationResult.ValidResult;
        }

        protected double? GetDouble(object value)
        {
            double result = 0;

            if (value is double)
                result = (double)value;
            else if (value is string)
            {
                // NumberStyles.Any with the invariant culture accepts signs, exponents, currency
                // symbols and ',' as a thousands separator, so "1,5" parses as 15 rather than 1.5.
                bool isValid = double.TryParse((string)value,
                                               System.Globalization.NumberStyles.Any,
                                               System.Globalization.CultureInfo.InvariantCulture, // NOTE: Invariant CulutureInfo to avoid "." converted to "," if CultureInfo (current) is set to DK
                                               out result);

                if (!isValid)
                    return null;
            }
            else
            {
                // Any other type meets an unboxing cast: null, or a boxed int or decimal, throws
                // here and is reported as not a double.
                try
                {
                    result = (double)value;
                }
                catch
                {
                    return null;
                }
            }

            return result;
        }
    }
}
