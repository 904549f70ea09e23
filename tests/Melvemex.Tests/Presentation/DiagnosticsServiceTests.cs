using Melvemex.Apps.PresentationFramework.Diagnostics;
using Xunit;

namespace Melvemex.Tests.Presentation
{
    public class DiagnosticsServiceTests
    {
        // No HTTP handler is registered in this machine's registry, so nothing is started.
        [Fact]
        public void BrowseUrl_WithoutRegisteredHttpHandler_ReturnsFalse()
        {
            Assert.False(new DiagnosticsService().BrowseUrl());
        }
    }
}
