// Stand-in for Prism 6's region on a ContentControl (its ContentControl region adapter): holds views and shows the one active view.
using System.Collections.Generic;
using System.Windows.Controls;

namespace Prism.Regions
{
    internal class Region
    {
        private readonly ContentControl _host;

        internal Region(ContentControl host)
        {
            _host = host;
        }

        internal List<object> Views { get; } = new List<object>();

        internal object ActiveView { get; private set; }

        /// <summary>
        /// The first view added to an empty region becomes its active view.
        /// </summary>
        internal void Add(object view)
        {
            this.Views.Add(view);
            if (this.ActiveView == null)
            {
                this.Activate(view);
            }
        }

        /// <summary>
        /// Shows the view; the view it replaces leaves the region when it or its view model says
        /// KeepAlive false.
        /// </summary>
        internal void Activate(object view)
        {
            object previous = this.ActiveView;
            if (previous == view)
            {
                return;
            }
            this.ActiveView = view;
            _host.Content = view;
            if (previous != null)
            {
                bool keepAlive = true;
                RegionManager.ForViewAndViewModel<IRegionMemberLifetime>(previous, lifetime => keepAlive &= lifetime.KeepAlive);
                if (!keepAlive)
                {
                    this.Views.Remove(previous);
                }
            }
        }
    }
}
