/*
 * Document-style view that titles its docking window and moves it into the MDI area when the
 * window is first created.
 */
using ActiproSoftware.Windows.Controls.Docking;
using ActiproSoftware.Windows.Prism.Regions;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;

namespace CALMENO.InvoiceModule.Views
{
    /// <summary>
    /// Interaction logic for RegionView.xaml
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class RegionView : UserControl, IDockingWindowInitializer
    {
        public RegionView()
        {
            InitializeComponent();
        }

        #region IDockingWindowInitializer Members

        public void Initialize(DockingWindow dockingWindow, object item)
        {
            dockingWindow.Title = "Region View Window";
            dockingWindow.MoveToMdi();
        }

        /// <summary>
        /// Left empty, so reactivating an existing window keeps its current position, unlike
        /// RegionToolView, which re-docks.
        /// </summary>
        public void Open(DockingWindow dockingWindow, object item)
        { }

        #endregion

    }
}
