/*
 * Two binding converters scale doubles by factors from the application settings. Convert divides
 * by the factor and ConvertBack multiplies, so a round trip returns the original value. For
 * example, with a factor of 10, a stored 5000 is displayed as 500 and an entered 500 is stored as
 * 5000. Null passes through unchanged.
 */
using System;
using System.Windows.Data;

namespace AutoWL.Converters
{
    public class WavelengthConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// The value must be a boxed double. A boxed int or a string fails the unboxing cast with
        /// an InvalidCastException instead of being converted.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        { return value == null ? value : (double) value/Assets.DataSettings.Default.Wavelength_Factor; }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        { return value == null ? value : (double) value*Assets.DataSettings.Default.Wavelength_Factor; }

        #endregion
    }

    public class PixelSizeConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Same scheme as WavelengthConverter, but uses PixelSize_Factor.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        { return value == null ? value : (double)value / Assets.DataSettings.Default.PixelSize_Factor; }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        { return value == null ? value : (double)value * Assets.DataSettings.Default.PixelSize_Factor; }

        #endregion
    }
}
