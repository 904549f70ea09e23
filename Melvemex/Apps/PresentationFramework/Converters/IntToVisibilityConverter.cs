/*
 * Shows an element when a bound int is non-zero and hides it otherwise; conversion runs one way
 * only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Melvemex.Apps.PresentationFramework.Converters
{
	public class IntToVisibilityConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Anything that is not a boxed int, including null or a long, yields Hidden, which
			// keeps the element's layout space, unlike Collapsed.
			if (!(value is int))
			{
				return Visibility.Hidden;
			}
			return System.Convert.ToInt32(value, culture) == 0 ? Visibility.Hidden : Visibility.Visible;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		public IntToVisibilityConverter()
		{
			RuntimeInitializer.EnsureInitialized();
		}
	}
}
