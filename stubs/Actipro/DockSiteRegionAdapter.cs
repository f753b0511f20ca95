// Stands in for Actipro's Prism integration: a region on a DockSite shows each view in a docking
// window.
using System.Collections.Specialized;
using ActiproSoftware.Windows.Controls.Docking;
using Microsoft.Practices.Prism.Regions;

namespace ActiproSoftware.Windows.Prism.Regions
{
    public interface IDockingWindowInitializer
    {
        /// <summary>
        /// Called when the view's window is made.
        /// </summary>
        void Initialize(DockingWindow dockingWindow, object item);

        /// <summary>
        /// Called before the view's window is shown.
        /// </summary>
        void Open(DockingWindow dockingWindow, object item);
    }

    public interface IDockingWindowItemTypeProvider
    {
        DockingWindowItemType GetDockingWindowItemType(object item);
    }

    /// <summary>
    /// Each view added to the region gets a tool window or a document window, as its provider says
    /// (a document window when it has none), and is shown on the dock site.
    /// </summary>
    public class DockSiteRegionAdapter : RegionAdapterBase<DockSite>
    {
        protected override void Adapt(IRegion region, DockSite regionTarget)
        {
            region.Views.CollectionChanged += (sender, e) =>
            {
                if (e.Action == NotifyCollectionChangedAction.Add)
                    foreach (var view in e.NewItems)
                        Show(view, regionTarget);
            };
        }

        private static void Show(object view, DockSite dockSite)
        {
            var provider = view as IDockingWindowItemTypeProvider;
            var window = provider != null && provider.GetDockingWindowItemType(view) == DockingWindowItemType.ToolWindow
                ? (DockingWindow)new ToolWindow(dockSite)
                : new DocumentWindow(dockSite);
            window.Content = view;
            var initializer = view as IDockingWindowInitializer;
            initializer?.Initialize(window, view);
            initializer?.Open(window, view);
            if (window is ToolWindow toolWindow)
                dockSite.ToolWindows.Add(toolWindow);
            else if (!dockSite.DocumentWindows.Contains(window))
                dockSite.DocumentWindows.Add(window);
            dockSite.Items.Add(window);
        }
    }
}
