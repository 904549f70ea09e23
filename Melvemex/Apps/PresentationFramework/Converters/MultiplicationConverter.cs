/*
 * Scales a bound numeric value by a factor given as the converter parameter string and returns a
 * double.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Data;

namespace Melvemex.Apps.PresentationFramework.Converters
{
	public class MultiplicationConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Only boxed value types pass this check; null or a reference-type value throws.
			if (!(value is ValueType))
			{
				throw new ArgumentException(StringTable.Get(271356));
			}
			double num;
			// The parameter must be a string that parses in the binding culture, so value 200 with
			// "0.5" gives 100.0. A non-string parameter becomes null here, fails to parse and
			// throws.
			if (double.TryParse(parameter as string, NumberStyles.Any, culture, out num))
			{
				return System.Convert.ToDouble(value, culture) * num;
			}
			throw new ArgumentException(StringTable.Get(271404));
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		public MultiplicationConverter()
		{
			RuntimeInitializer.EnsureInitialized();
		}
	}
}
