using ActiproSoftware.Windows.Controls.Docking;
using ActiproSoftware.Windows.Prism.Regions;
using System;
using System.Linq;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace CALMENO.InvoiceModule.Views
{
    /// <summary>
    /// Interaction logic for RegionToolView.xaml
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public partial class RegionToolView : UserControl, IDockingWindowInitializer, IDockingWindowItemTypeProvider
    {
        public RegionToolView()
        {
            InitializeComponent();
        }

        #region IDockingWindowInitializer Members

        /// <summary>
        /// Called when a new instance of the view is created.
        /// </summary>
        /// <param name="dockingWindow">The view's <see cref="DockingWindow"/>.</param>
        /// <param name="item">The item the view was requested to display.</param>
        public void Initialize(DockingWindow dockingWindow, object item) {
            // Sets the title only; placement is left to Open.
            dockingWindow.Title = "Region View Tool Window";
        }

        /// <summary>
        /// Called <b>before</b> an existing instance of the view is activated.
        /// </summary>
        /// <param name="dockingWindow">The view's <see cref="DockingWindow"/>.</param>
        /// <param name="item">The item the view was requested to display.</param>
        public void Open(DockingWindow dockingWindow, object item) {
            if (dockingWindow == null) throw new ArgumentNullException("dockingWindow");

            // Get the dock site from the view
            var dock = dockingWindow.DockSite;

            // If we have a dock site and it is a tool window...
            var toolWindow = dockingWindow as ToolWindow;
            // A window with no dock site, or one that is not a tool window, is left where it is.
            if ((dock != null) && (toolWindow != null)) {
                // Get the array of existing tool windows in the tool area
                var toolWindows = dock.ToolWindows.ToArray(false);
                var firstTool = toolWindows.FirstOrDefault();

                // If the first tool was found...
                if (firstTool != null) {
                    // Dock the tool together with the first tool window
                    toolWindow.Dock(firstTool, Direction.Content);
                } else {
                    // Dock to the left
                    toolWindow.Dock(dock, Direction.Left);
                }
            }
        }


        #endregion

        #region IDockingWindowItemTypeProvider Members

        /// <summary>
        /// Gets the <see cref="DockingWindowItemType"/> for an item requested to be displayed on
        /// the target region.
        /// </summary>
        /// <param name="item">The item the view was requested to display.</param>
        /// <returns>One of the <see cref="DockingWindowItemType"/> enumeration values.</returns>
        public DockingWindowItemType GetDockingWindowItemType(object item) {
            // Returns ToolWindow for every item, whatever its value, so the region hosts this view
            // as a tool window and the ToolWindow cast in Open can succeed.
            return DockingWindowItemType.ToolWindow;
        }

        #endregion
    }
}
