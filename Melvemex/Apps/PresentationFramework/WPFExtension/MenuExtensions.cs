/*
 * Defines an attached int property with a default of 0 that can be stored on any Menu and read
 * back through the static accessors.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Melvemex.Apps.PresentationFramework.WPFExtension
{
	public class MenuExtensions
	{
		public static int GetCount(Menu menu)
		{
			return (int)menu.GetValue(MenuExtensions.Count);
		}

		public static void SetCount(Menu menu, int value)
		{
			menu.SetValue(MenuExtensions.Count, value);
		}

		public MenuExtensions()
		{
			RuntimeInitializer.EnsureInitialized();
		}

		/// <summary>
		/// The property is registered here, so Count is set before GetCount or SetCount can run.
		/// GetCount's cast holds because the property's type is int.
		/// </summary>
		static MenuExtensions()
		{
			RuntimeInitializer.EnsureInitialized();
			MenuExtensions.Count = DependencyProperty.RegisterAttached(StringTable.Get(270954), typeof(int), typeof(MenuExtensions), new PropertyMetadata(0));
		}

		public static readonly DependencyProperty Count;
	}
}
