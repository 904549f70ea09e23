/*
 * Lets a bool binding, such as a radio button's IsChecked, pick one enum member. Convert reports
 * whether the bound enum equals the parameter, and ConvertBack writes the parameter back when the
 * bool is true.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace PresentationConverters
{
	[ValueConversion(typeof(Enum), typeof(bool))]
	public class EnumToBooleanConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null || parameter == null)
			{
				return DependencyProperty.UnsetValue;
			}
			// A value that names no declared member, such as a combination of flags, gives
			// UnsetValue. The parameter must itself be an enum value, because IsDefined throws for
			// a string's type.
			if (!Enum.IsDefined(value.GetType(), value))
			{
				return DependencyProperty.UnsetValue;
			}
			if (!Enum.IsDefined(parameter.GetType(), parameter))
			{
				return DependencyProperty.UnsetValue;
			}
			// Enum Equals compares both type and value, so Red against a Red parameter is true and
			// against Blue is false.
			return parameter.Equals(value);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null || parameter == null)
			{
				return DependencyProperty.UnsetValue;
			}
			if (!Enum.IsDefined(targetType, parameter))
			{
				return DependencyProperty.UnsetValue;
			}
			// A false value returns DoNothing, so unchecking one button leaves the source
			// unchanged.
			if (!value.Equals(true))
			{
				return Binding.DoNothing;
			}
			return parameter;
		}

		public EnumToBooleanConverter()
		{
			Melvemex.RuntimeInitializer.EnsureInitialized();
		}
	}
}
