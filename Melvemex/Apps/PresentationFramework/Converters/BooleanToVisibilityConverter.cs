/*
 * Turns a bound value into Visible or Collapsed for WPF bindings, with an Inverted switch that
 * flips the mapping; conversion runs one way only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Melvemex.Apps.PresentationFramework.Converters
{
	public class BooleanToVisibilityConverter : IValueConverter
	{
		public bool Inverted
		{
			get
			{
				return this.inverted;
			}
			set
			{
				this.inverted = value;
			}
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A null or non-bool value counts as false, and XOR with Inverted flips the result:
			// true gives Visible normally and Collapsed when Inverted, while null gives Collapsed
			// normally and Visible when Inverted.
			if ((value is bool && (bool)value) ^ this.Inverted)
			{
				return Visibility.Visible;
			}
			return Visibility.Collapsed;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		public BooleanToVisibilityConverter()
		{
			RuntimeInitializer.EnsureInitialized();
		}

		private bool inverted;
	}
}
