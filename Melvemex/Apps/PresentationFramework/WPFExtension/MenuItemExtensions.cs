/*
 * Registers three attached properties for MenuItem elements, two ints defaulting to 0 and a string
 * defaulting to empty, each with static Get and Set accessors. The static constructor creates all
 * three before any accessor can use them. No change callbacks are attached, so setting a value
 * only stores it on the element.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Melvemex.Apps.PresentationFramework.WPFExtension
{
	public class MenuItemExtensions
	{
		public static int GetCount(MenuItem element)
		{
			return (int)element.GetValue(MenuItemExtensions.Count);
		}

		public static int GetPosition(MenuItem element)
		{
			return (int)element.GetValue(MenuItemExtensions.Position);
		}

		public static string GetLabel(MenuItem element)
		{
			return (string)element.GetValue(MenuItemExtensions.Label);
		}

		public static void SetCount(MenuItem element, int value)
		{
			element.SetValue(MenuItemExtensions.Count, value);
		}

		public static void SetPosition(MenuItem element, int value)
		{
			element.SetValue(MenuItemExtensions.Position, value);
		}

		public static void SetLabel(MenuItem element, string value)
		{
			element.SetValue(MenuItemExtensions.Label, value);
		}

		public MenuItemExtensions()
		{
			RuntimeInitializer.EnsureInitialized();
		}

		static MenuItemExtensions()
		{
			RuntimeInitializer.EnsureInitialized();
			// This uses the same name key as MenuExtensions.Count without clashing, because
			// attached property names need only be unique per owner type, here MenuItemExtensions.
			MenuItemExtensions.Count = DependencyProperty.RegisterAttached(StringTable.Get(270954), typeof(int), typeof(MenuItemExtensions), new FrameworkPropertyMetadata(0));
			MenuItemExtensions.Position = DependencyProperty.RegisterAttached(StringTable.Get(271130), typeof(int), typeof(MenuItemExtensions), new FrameworkPropertyMetadata(0));
			// Label defaults to an empty string rather than null, so GetLabel on an untouched item
			// returns "".
			MenuItemExtensions.Label = DependencyProperty.RegisterAttached(StringTable.Get(271180), typeof(string), typeof(MenuItemExtensions), new FrameworkPropertyMetadata(""));
		}

		public static readonly DependencyProperty Count;

		public static readonly DependencyProperty Position;

		public static readonly DependencyProperty Label;
	}
}
