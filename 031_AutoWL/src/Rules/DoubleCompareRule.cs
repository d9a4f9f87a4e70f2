/*
 * Validates that a value parses as a double and stands in the relation chosen by Mode to
 * Threshold, using GetDouble from IsDoubleRule. Each failing mode formats Error, or a localized
 * default when Error is empty, with Threshold as argument {0}.
 */
using System;
using System.Windows.Controls;
using System.Globalization;
using AutoWL.Cultures;

namespace AutoWL.Rules
{
    public class DoubleCompareRule : IsDoubleRule
    {
        /// <summary>
        /// Used as a composite format string where {0} receives Threshold; the not-a-double message
        /// never uses it.
        /// </summary>
        public string Error { get; set; }

        public CompareMode Mode { get; set; }

        public double Threshold { get; set; }

        public DoubleCompareRule()
        {
            // NaN marks an unset Threshold, and Validate throws until one is assigned.
            Threshold = double.NaN;
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if (double.IsNaN(Threshold))
                throw new InvalidOperationException("Threshold is not set.");

            double? result = GetDouble(value);
            // Unparsable input always gets Resources.Error_NotADouble, whatever Error holds.
            if (!result.HasValue)
                return new ValidationResult(false, Resources.Error_NotADouble);

            ValidationResult validationResult = ValidationResult.ValidResult;
            // Each mode is tested as a negated comparison, so a NaN value fails all of them, since
            // NaN compares false with everything. A Mode outside the five handled values throws
            // NotSupportedException.
            if (Mode == CompareMode.Equal)
            {
                if (result != Threshold)
                {
                    string error = Error;
                    if (string.IsNullOrEmpty(error))
                        error = string.Format(Resources.Error_ShouldBeEqual, Threshold);
                    else
                        error = string.Format(error, Threshold);

                    validationResult = new ValidationResult(false, error);
                }
            }
            else if (Mode == CompareMode.Greater)
            {
                // Example: with Threshold 0 and input "0", 0 > 0 is false, so the check fails and
                // a custom Error of "Must exceed {0}" becomes "Must exceed 0".
                if (!(result > Threshold))
                {
                    string error = Error;
                    if (string.IsNullOrEmpty(error))
                        error = string.Format(Resources.Error_ShouldBeGreater, Threshold);
                    else
                        error = string.Format(error, Threshold);

                    validationResult = new ValidationResult(false, error);
                }
            }
            else if (Mode == CompareMode.GreaterOrEqual)
            {
                if (!(result >= Threshold))
                {
                    string error = Error;
                    if (string.IsNullOrEmpty(error))
                        error = string.Format(Resources.Error_ShouldBeGreaterOrEqual, Threshold);
                    else
                        error = string.Format(error, Threshold);

                    validationResult = new ValidationResult(false, error);
                }
            }
            else if (Mode == CompareMode.Less)
            {
                if (!(result < Threshold))
                {
                    string error = Error;
                    if (string.IsNullOrEmpty(error))
                        error = string.Format(Resources.Error_ShouldBeLess, Threshold);
                    else
                        error = string.Format(error, Threshold);

                    validationResult = new ValidationResult(false, error);
                }
            }
            else if (Mode == CompareMode.LessOrEqual)
            {
                if (!(result <= Threshold))
                {
                    string error = Error;
                    if (string.IsNullOrEmpty(error))
                        error = string.Format(Resources.Error_ShouldBeLessOrEqual, Threshold);
                    else
                        error = string.Format(error, Threshold);

                    validationResult = new ValidationResult(false, error);
                }
            }
            else
                throw new NotSupportedException();


            return validationResult;
        }
    }
}
