/*
 * A WPF value converter that maps a boolean to Visibility inversely, so that a bound true hides
 * the element and false shows it.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace FormalLanguages.Converters
{
    public class BoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is unboxed directly, so a null or non-bool value throws instead of falling
            // back to a visibility.
            if ((bool)value)
            {
                return Visibility.Collapsed;
            }
            else
            {
                return Visibility.Visible;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
