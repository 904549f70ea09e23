/*
 * Reports the rendered size of the element passed as the converter parameter and ignores the bound
 * value itself.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace PresentationConverters
{
	public class ElementSizeConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The bound value only decides when the conversion runs again. The size is read from
			// ActualWidth and ActualHeight at that moment, and a missing or non-element parameter
			// gives Size.Empty.
			FrameworkElement frameworkElement = parameter as FrameworkElement;
			if (frameworkElement == null)
			{
				return Size.Empty;
			}
			return new Size(frameworkElement.ActualWidth, frameworkElement.ActualHeight);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		public ElementSizeConverter()
		{
			Melvemex.RuntimeInitializer.EnsureInitialized();
		}
	}
}
