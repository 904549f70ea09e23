// Stand-in for Prism 6's Prism.Regions.IRegionManager: puts views into named regions and navigates them.
using System;

namespace Prism.Regions
{
    public interface IRegionManager
    {
        IRegionManager RegisterViewWithRegion(string regionName, Type viewType);

        void RequestNavigate(string regionName, string source);
    }
}
