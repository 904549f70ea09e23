/*
 * Converts a System.Drawing image into a WPF BitmapImage by encoding it as PNG into memory and
 * then decoding that stream.
 */
using System;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace PresentationConverters
{
	public class ImageToBitmapImageConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
			{
				return null;
			}
			// A non-Image value throws at the cast below.
			MemoryStream memoryStream = new MemoryStream();
			((System.Drawing.Image)value)?.Save(memoryStream, ImageFormat.Png);
			BitmapImage bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			// The stream is rewound after Save because the decoder reads from the current
			// position, and Save leaves it at the end.
			memoryStream.Seek(0L, SeekOrigin.Begin);
			// StreamSource is assigned between BeginInit and EndInit, and decoding happens when
			// EndInit runs.
			bitmapImage.StreamSource = memoryStream;
			bitmapImage.EndInit();
			return bitmapImage;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		public ImageToBitmapImageConverter()
		{
			Melvemex.RuntimeInitializer.EnsureInitialized();
		}
	}
}
