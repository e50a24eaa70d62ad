/*
 * One-way WPF converter that hides an element when its bound string is null or empty and shows it
 * otherwise.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CESInstallUI.Core.Converters
{
    [ValueConversion(typeof(string),typeof(Visibility))]
    public class StringEmptyToVisibilityConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value casts without error and collapses the element, but a non-string value
            // makes the cast throw.
            if (String.IsNullOrEmpty((String)value))
            {
                return Visibility.Collapsed;
            }
            else
            {
                return Visibility.Visible;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only target-ward bindings are supported.
            throw new NotImplementedException();
        }
    }
}
