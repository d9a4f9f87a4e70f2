/*
 * Scales dispersion values by DataSettings BackwardLinearDispersion_Factor: Convert divides for
 * display and ConvertBack multiplies, so the two round-trip. With factor 1E-06, 0.00005 displays
 * as 50. Null passes through, and a non-double value throws on the cast.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using AutoWL.Assets;

namespace AutoWL.Converters
{
    public class BackwardLinearDispersionConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return value;

            return (double)value / DataSettings.Default.BackwardLinearDispersion_Factor;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return value;

            return (double)value * DataSettings.Default.BackwardLinearDispersion_Factor;
        }

        #endregion
    }
}
