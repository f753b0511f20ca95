/*
 * Prism module, exported through MEF, that places invoice views into the shell's "DesktopRegion"
 * when Initialize runs. The constructor only stores the injected services and views. Initialize
 * adds four views to that region: the MEF-supplied RegionView and RegionToolView, plus one more
 * instance of each made with new. The region must already be registered under that name.
 */
using ActiproSoftware.Windows.Prism.Regions;
using CALMENO.InvoiceModule.Views;
using Microsoft.Practices.Prism.MefExtensions.Modularity;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using System.ComponentModel.Composition;


namespace CALMENO.InvoiceModule
{
    [ModuleExport("InvoiceModule", typeof(InvoiceModule))]
    public class InvoiceModule : IModule
    {
        IRegionManager _regionManager;
        IRegionViewRegistry _viewRegistry;
        private RegionView _view;
        private RegionToolView _toolView;

        [ImportingConstructor]
        public InvoiceModule(IRegionManager regionManager, IRegionViewRegistry viewRegistry, RegionView view, RegionToolView toolView)
        {
            _regionManager = regionManager;
            _viewRegistry = viewRegistry;
            this._view = view;
            this._toolView = toolView;
        }
        #region IModule Members

        public void Initialize()
        {
            var region = _regionManager.Regions["DesktopRegion"];
            region.Add(_view);
            // Both view types are NonShared exports, so this instance is distinct from _view and
            // adds a second document window.
            RegionView regionView2 = new RegionView();
            region.Add(regionView2);
            region.Add(_toolView);
            RegionToolView toolView2 = new RegionToolView();
            region.Add(toolView2);
        }

        #endregion
    }
}
