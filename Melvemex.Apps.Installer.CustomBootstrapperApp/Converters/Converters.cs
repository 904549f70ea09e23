/*
 * WPF binding converters. One negates a bool in both directions, one ORs the bools among several
 * bound values, and one maps a bool to Visible or Collapsed with optional inversion. Only the
 * negating converter supports ConvertBack.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp.Converters
{
    public class InverseBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unboxing a null or non-bool value throws, so this converter must be bound only to
            // bool sources.
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return !(bool)value;
        }
    }

    public class MultiBindingToBooleanConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Entries that are not bool, such as DependencyProperty.UnsetValue, are ignored. For
            // example, {false, UnsetValue, true} gives true, and an empty array gives false.
            bool retVal = false;
            foreach (var value in values)
                if(value is bool)
                    retVal = retVal || (bool)value;
            return retVal;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class BoolToVisibilityConverter : IValueConverter
    {
        public bool Inverted { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool val = false;
            if ((value is bool) && (bool)value)
                val = true;
            // The XOR flips the result when Inverted is set. For example, true with Inverted false
            // gives Visible, and true with Inverted true gives Collapsed. A null or non-bool value
            // counts as false, so it shows as Visible only when Inverted is set.
            return (val ^ Inverted) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }


}
