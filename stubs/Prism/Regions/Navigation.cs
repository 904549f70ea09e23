// Stand-in for Prism 6's Prism.Regions INavigationAware, NavigationContext and IRegionMemberLifetime: what a view or its view model learns of navigation.
namespace Prism.Regions
{
    public class NavigationContext
    {
        internal NavigationContext()
        {
        }
    }

    public interface INavigationAware
    {
        void OnNavigatedTo(NavigationContext navigationContext);

        bool IsNavigationTarget(NavigationContext navigationContext);

        void OnNavigatedFrom(NavigationContext navigationContext);
    }

    public interface IRegionMemberLifetime
    {
        bool KeepAlive { get; }
    }
}
