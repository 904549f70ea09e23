/*
 * Builds a Thickness from up to four bound numbers, taken in left, top, right, bottom order.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Melvemex.Apps.PresentationFramework.Converters
{
	public class DoublesToThicknessMultiConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// More than four inputs would have no slot to fill, so the call throws instead of
			// dropping values.
			if (values.Length > 4)
			{
				throw new ArgumentException(StringTable.Get(271292));
			}
			// Slots with no input stay 0, so the two values 5 and 10 give Thickness(5, 10, 0, 0).
			double[] array = new double[4];
			for (int i = 0; i < values.Length; i++)
			{
				array[i] = System.Convert.ToDouble(values[i], culture);
			}
			return new Thickness(array[0], array[1], array[2], array[3]);
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		public DoublesToThicknessMultiConverter()
		{
			RuntimeInitializer.EnsureInitialized();
		}
	}
}
