/*
 * Carries any object in the Data dependency property so bindings can reach it from places outside
 * the visual tree. As a Freezable placed in resources, it picks up the host element's inheritance
 * context.
 */
using System.Windows;

namespace PresentationHelpers
{
	public class BindingProxy : Freezable
	{
		/// <summary>
		/// Freezable requires this override so WPF can clone the proxy; it returns a fresh, empty
		/// instance.
		/// </summary>
		protected override Freezable CreateInstanceCore()
		{
			return new BindingProxy();
		}

		public BindingProxy()
		{
			Melvemex.RuntimeInitializer.EnsureInitialized();
		}

		static BindingProxy()
		{
			Melvemex.RuntimeInitializer.EnsureInitialized();
			BindingProxy.DataProperty = DependencyProperty.Register(Melvemex.StringTable.Get(271088), typeof(object), typeof(BindingProxy), new UIPropertyMetadata(null));
		}

		public object Data
		{
			get
			{
				return base.GetValue(BindingProxy.DataProperty);
			}
			set
			{
				base.SetValue(BindingProxy.DataProperty, value);
			}
		}

		public static readonly DependencyProperty DataProperty;
	}
}
