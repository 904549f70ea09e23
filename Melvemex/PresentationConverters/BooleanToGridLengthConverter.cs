/*
 * Maps a boolean to a grid row or column size: true sizes it to its content, and false shrinks it
 * to nothing.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace PresentationConverters
{
	[ValueConversion(typeof(bool), typeof(GridLength))]
	public class BooleanToGridLengthConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A non-null value must be a bool or the cast throws. Null counts as false and gives a
			// 0-star length that takes no space.
			if (value != null && (bool)value)
			{
				return new GridLength(1.0, GridUnitType.Auto);
			}
			return new GridLength(0.0, GridUnitType.Star);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return null;
		}

		public BooleanToGridLengthConverter()
		{
			Melvemex.RuntimeInitializer.EnsureInitialized();
		}
	}
}
