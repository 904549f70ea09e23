/*
 * Lets pending dispatcher work run synchronously by pumping a nested message loop until the work
 * above Background priority is done.
 */
using System;
using System.Windows.Threading;

namespace PresentationHelpers
{
	public static class DispatcherHelper
	{
		public static void DoEvents()
		{
			DispatcherFrame dispatcherFrame = new DispatcherFrame();
			// ExitFrame is queued at Background priority, so higher-priority work such as input
			// and rendering runs first, and then ExitFrame ends the loop.
			Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(DispatcherHelper.ExitFrame), dispatcherFrame);
			try
			{
				// PushFrame throws InvalidOperationException when dispatcher processing is
				// suspended; the catch then returns without pumping.
				Dispatcher.PushFrame(dispatcherFrame);
			}
			catch (InvalidOperationException)
			{
			}
		}

		private static object ExitFrame(object frame)
		{
			((DispatcherFrame)frame).Continue = false;
			return null;
		}
	}
}
