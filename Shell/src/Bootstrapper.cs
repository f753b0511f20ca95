using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Windows;
using ActiproSoftware.Windows.Controls.Docking;
using ActiproSoftware.Windows.Prism.Regions;
using CALMENO.InvoiceModule;
using MEFedMVVM.ViewModelLocator;
using Microsoft.Practices.Prism.MefExtensions;
using Microsoft.Practices.Prism.Regions;
using Modules.ContactsList;
using XMLDataAccess;

namespace Shell
{
    /// <summary>
    /// Composes both modules, the data access and MEFedMVVM's services, and hands its container to
    /// the view-model locator.
    /// </summary>
    public class Bootstrapper : MefBootstrapper, IComposer
    {
        protected override void ConfigureAggregateCatalog()
        {
            AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof(ContactsListModule).Assembly));
            AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof(InvoiceModule).Assembly));
            AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof(DataAccess).Assembly));
            AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof(IComposer).Assembly));
        }

        protected override RegionAdapterMappings ConfigureRegionAdapterMappings()
        {
            var mappings = base.ConfigureRegionAdapterMappings();
            mappings.RegisterMapping(typeof(DockSite), new DockSiteRegionAdapter());
            return mappings;
        }

        protected override DependencyObject CreateShell()
        {
            return new ShellWindow();
        }

        protected override void InitializeShell()
        {
            // Before the modules create their views, so that those find their view models.
            LocatorBootstrapper.ApplyComposer(this);
            Application.Current.MainWindow = (Window)Shell;
            Application.Current.MainWindow.Show();
        }

        /// <summary>
        /// The container already holds the catalog; handing both would find each contract twice.
        /// </summary>
        public ComposablePartCatalog InitializeContainer()
        {
            return new AggregateCatalog();
        }

        public IEnumerable<ExportProvider> GetCustomExportProviders()
        {
            return new[] { Container };
        }
    }
}
