// Stands in for MEFedMVVM's locator: exports view models and services by name or contract, and
// attaches a view model to a view through the ViewModel attached property.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Reflection;
using System.Windows;
using MEFedMVVM.Services.Contracts;

namespace MEFedMVVM.ViewModelLocator
{
    public enum ServiceType
    {
        Both
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ExportViewModelAttribute : ExportAttribute
    {
        public ExportViewModelAttribute(string name)
            : base(name, typeof(object))
        {
        }
    }

    [MetadataAttribute, AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ExportServiceAttribute : ExportAttribute
    {
        public ExportServiceAttribute(ServiceType serviceType, Type contractType)
            : base(contractType)
        {
            ServiceType = serviceType;
        }

        public ServiceType ServiceType { get; private set; }
    }

    /// <summary>
    /// Supplies the catalog and export providers that the locator composes view models from.
    /// </summary>
    public interface IComposer
    {
        ComposablePartCatalog InitializeContainer();
        IEnumerable<ExportProvider> GetCustomExportProviders();
    }

    public static class LocatorBootstrapper
    {
        private static CompositionContainer container;

        internal static CompositionContainer Container
        {
            get { return container ?? (container = Build(null)); }
        }

        public static void ApplyComposer(IComposer composer)
        {
            container = Build(composer);
        }

        /// <summary>
        /// The composer's catalog and providers (without a composer, the application's package),
        /// and MEFedMVVM's own services for the contracts that those do not export already.
        /// </summary>
        private static CompositionContainer Build(IComposer composer)
        {
#if SILVERLIGHT
            var catalog = composer == null ? new DeploymentCatalog() : composer.InitializeContainer();
#else
            var catalog = composer.InitializeContainer();
#endif
            var providers = (composer?.GetCustomExportProviders() ?? Enumerable.Empty<ExportProvider>()).ToArray();
            var found = new CompositionContainer(catalog, providers);
            var own = new FilteredCatalog(new AssemblyCatalog(Assembly.GetExecutingAssembly()), part =>
                part.ExportDefinitions.All(export => !found.GetExports(new ImportDefinition(
                    e => e.ContractName == export.ContractName, export.ContractName, ImportCardinality.ZeroOrMore, false, false)).Any()));
            return new CompositionContainer(new AggregateCatalog(catalog, own), providers);
        }
    }

    public static class ViewModelLocator
    {
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.RegisterAttached(
            "ViewModel", typeof(string), typeof(ViewModelLocator), new PropertyMetadata(null, OnViewModelChanged));

        public static string GetViewModel(DependencyObject view)
        {
            return (string)view.GetValue(ViewModelProperty);
        }

        public static void SetViewModel(DependencyObject view, string name)
        {
            view.SetValue(ViewModelProperty, name);
        }

        /// <summary>
        /// Creates the view model exported under the name, makes it the view's DataContext and
        /// hands the view to it and to the services it holds when they are IContextAware.
        /// </summary>
        private static void OnViewModelChanged(DependencyObject view, DependencyPropertyChangedEventArgs e)
        {
            var viewModel = LocatorBootstrapper.Container.GetExports<object>((string)e.NewValue).Single().Value;
            ((FrameworkElement)view).DataContext = viewModel;
            var services = viewModel.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Select(f => f.GetValue(viewModel));
            foreach (var contextAware in services.Prepend(viewModel).OfType<IContextAware>())
                contextAware.InjectContext(view);
        }
    }
}
