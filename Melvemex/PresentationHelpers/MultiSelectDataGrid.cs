/*
 * Exposes a DataGrid's current selection through a bindable SelectedItems dependency property that
 * hides the read-only base property.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace PresentationHelpers
{
	public class MultiSelectDataGrid : DataGrid
	{
		public MultiSelectDataGrid()
		{
			Melvemex.RuntimeInitializer.EnsureInitialized();
			// Until the first selection change, the property holds its default of null.
			this.SelectionChanged += this.OnSelectionChanged;
		}

		public new IList SelectedItems
		{
			get
			{
				return (IList)base.GetValue(MultiSelectDataGrid.SelectedItemsProperty);
			}
			set
			{
				base.SetValue(MultiSelectDataGrid.SelectedItemsProperty, value);
			}
		}

		private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Each selection change copies the base collection reference, not its items, into the
			// dependency property, so bindings on it see the grid's live selection.
			this.SelectedItems = base.SelectedItems;
		}

		static MultiSelectDataGrid()
		{
			Melvemex.RuntimeInitializer.EnsureInitialized();
			MultiSelectDataGrid.SelectedItemsProperty = DependencyProperty.Register(Melvemex.StringTable.Get(271100), typeof(IList), typeof(MultiSelectDataGrid), new PropertyMetadata(null));
		}

		public static readonly DependencyProperty SelectedItemsProperty;
	}
}
