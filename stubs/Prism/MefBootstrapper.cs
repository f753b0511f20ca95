// Stands in for Prism's MEF bootstrapper: composes the catalog, creates the shell and its regions,
// and initialises every exported module.
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;

namespace Microsoft.Practices.Prism.MefExtensions
{
    public abstract class MefBootstrapper
    {
        protected ILoggerFacade Logger { get; private set; }
        protected AggregateCatalog AggregateCatalog { get; private set; }
        protected CompositionContainer Container { get; private set; }
        protected DependencyObject Shell { get; private set; }

        public void Run()
        {
            Logger = new TextLogger();
            AggregateCatalog = new AggregateCatalog();
            ConfigureAggregateCatalog();
            Container = new CompositionContainer(AggregateCatalog);
            var regionManager = new RegionManager();
            Container.ComposeExportedValue<ILoggerFacade>(Logger);
            Container.ComposeExportedValue<IRegionManager>(regionManager);
            Container.ComposeExportedValue<IRegionViewRegistry>(new RegionViewRegistry());

            var mappings = ConfigureRegionAdapterMappings();
            Shell = CreateShell();
            regionManager.CreateRegions(Shell, mappings);
            InitializeShell();
            // Modules start in the container's export order; Prism's bootstrapper instead goes
            // through its module catalog and module manager, which honour module dependencies.
            foreach (var module in Container.GetExportedValues<IModule>())
                module.Initialize();
        }

        protected virtual void ConfigureAggregateCatalog()
        {
        }

        protected virtual RegionAdapterMappings ConfigureRegionAdapterMappings()
        {
            var mappings = new RegionAdapterMappings();
            // Only ContentControl is mapped here; Prism's default mappings also cover Selector and
            // ItemsControl.
            mappings.RegisterMapping(typeof(ContentControl), new ContentControlRegionAdapter());
            return mappings;
        }

        protected abstract DependencyObject CreateShell();

        protected virtual void InitializeShell()
        {
        }
    }
}
