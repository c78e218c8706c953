/*
 * Two one-way value converters that turn a bound value into a Visibility for watermark and
 * hide-when-true bindings.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Talvavio
{
    /// <summary>
    /// Shows a watermark while the text length is 0.
    /// </summary>
    public class TextLengthToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything that is not a positive int, including null, gives Visible; for example 0
            // shows the watermark and 3 hides it.
            return value is int length && length > 0 ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Conversion back is not supported, so these converters suit only one-way bindings.
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// true gives Collapsed, false gives Visible.
    /// </summary>
    public class InverseBooleanToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed true collapses; false, null and any other value give Visible.
            return value is true ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
