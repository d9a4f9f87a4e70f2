/*
 * Accepts a value only if the inherited GetDouble can read it as a double and it lies within Min
 * to Max, bounds included. By default the range is the whole double range, so only the parse check
 * applies.
 */
using System;
using System.Windows.Controls;
using System.Globalization;
using AutoWL.Cultures;

namespace AutoWL.Rules
{
    public class DoubleRangeRule : IsDoubleRule
    {
        /// <summary>
        /// Optional message format: {0} is replaced by Min and {1} by Max.
        /// </summary>
        public string Error { get; set; }

        public Double Min { get; set; }

        public Double Max { get; set; }

        public DoubleRangeRule()
        {
            Min = double.MinValue;
            Max = double.MaxValue;
        }

        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            var doubleValue = GetDouble(value);
            if (doubleValue == null)
                return new ValidationResult(false, Resources.Error_NotADouble);

            if (Min > doubleValue.Value || doubleValue.Value > Max)
            {
                // With Error set to "Between {0} and {1}", Min 0 and Max 10, the message becomes
                // "Between 0 and 10". An empty or null Error falls back to the localized range
                // message, which receives the same two arguments.
                var errorMessage = Error;
                if (!String.IsNullOrEmpty(errorMessage))
                    errorMessage = string.Format(errorMessage, Min, Max);
                else
                    errorMessage = string.Format(Resources.Error_ShouldBeInRange, Min, Max);

                return new ValidationResult(false, errorMessage);
            }

            return ValidationResult.ValidResult;
        }
    }
}
