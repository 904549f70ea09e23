/*
 * Checks that DispatcherHelper.DoEvents runs a callback already queued on the current thread's
 * dispatcher before it returns.
 */
using System;
using System.Windows.Threading;
using PresentationHelpers;
using Xunit;

namespace Melvemex.Tests.Presentation
{
    public class DispatcherHelperTests
    {
        [Fact]
        public void DoEvents_RunsWorkAlreadyQueuedOnTheDispatcher()
        {
            bool ran = false;
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => ran = true));

            DispatcherHelper.DoEvents();

            Assert.True(ran);
        }
    }
}
