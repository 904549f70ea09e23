/*
 * Keeps a ListBox scrolled to newly added items and to the current selection. OnAttached
 * subscribes to the item collection and selection events, and OnDetaching removes the same
 * handlers, so the behavior stops reacting once it is detached from the list.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace PresentationHelpers
{
	public class ListBoxScrollIntoViewBehavior : Behavior<ListBox>
	{
		protected override void OnAttached()
		{
			((INotifyCollectionChanged)this.AssociatedObject.Items).CollectionChanged += this.OnItemsCollectionChanged;
			this.AssociatedObject.SelectionChanged += this.OnSelectionChanged;
		}

		protected override void OnDetaching()
		{
			((INotifyCollectionChanged)this.AssociatedObject.Items).CollectionChanged -= this.OnItemsCollectionChanged;
			this.AssociatedObject.SelectionChanged -= this.OnSelectionChanged;
		}

		private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			ListBox listBox = sender as ListBox;
			if (listBox == null || listBox.SelectedItem == null)
			{
				return;
			}
			// Scrolling is queued on the dispatcher so it runs after the selection change
			// completes. UpdateLayout then gives the items their positions, and SelectedItem is
			// checked again because it may be cleared before the callback runs.
			listBox.Dispatcher.BeginInvoke(new Action(delegate
			{
				listBox.UpdateLayout();
				if (listBox.SelectedItem != null)
				{
					listBox.ScrollIntoView(listBox.SelectedItem);
				}
			}), new object[0]);
		}

		private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			ListBox associatedObject = this.AssociatedObject;
			// Only Add is handled, and only the first new item is scrolled to; removals and resets
			// leave the scroll position alone.
			if (e.Action == NotifyCollectionChangedAction.Add)
			{
				associatedObject.ScrollIntoView(e.NewItems[0]);
			}
		}

		public ListBoxScrollIntoViewBehavior()
		{
			Melvemex.RuntimeInitializer.EnsureInitialized();
		}
	}
}
