/*
 * Holds one static AggregateCatalog that starts with the application's own package, is given to
 * CompositionHost and to the MEFedMVVM locator, and is never replaced. AddXap starts one download
 * per URI and adds that catalog to the aggregate, so recomposable imports receive its parts once
 * the download finishes. It then raises CatalogsChanged. RemoveXap takes a package's parts back
 * out.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System;
using System.ComponentModel.Composition.Primitives;
using MEFedMVVM.ViewModelLocator;
using System.ComponentModel;
using System.Windows;

namespace MEFDeploymentTest
{
  [Export(typeof(IDeploymentCatalogService))]
  public class DeploymentCatalogService : IDeploymentCatalogService, IComposer
  {
    /// <summary>
    /// Default completion handler; it rethrows a failed download from inside the event.
    /// </summary>
    private void DownloadCompleted(object sender, AsyncCompletedEventArgs e)
    {
      if (e.Error != null) throw e.Error;
    }

    /// <summary>
    /// Shared by every instance; null until Initialize runs.
    /// </summary>
    static AggregateCatalog aggregateCatalog;
    public DeploymentCatalogService()
    {
      LocatorBootstrapper.ApplyComposer(this);
    }
    public static void Initialize()
    {
      aggregateCatalog = new AggregateCatalog();
      aggregateCatalog.Catalogs.Add(new DeploymentCatalog());
      CompositionHost.Initialize(aggregateCatalog);
    }

    /// <summary>
    /// Per-instance and keyed by exact URI string, so "A.xap" and "a.xap" are different entries.
    /// </summary>
    Dictionary<string, DeploymentCatalog> catalogs = new Dictionary<string, DeploymentCatalog>();
    public void AddXap(string uri, Action<AsyncCompletedEventArgs> completedAction=null)
    {
      DeploymentCatalog catalog;
      // A repeated URI is a no-op, and that call's completedAction is never attached.
      if (!catalogs.TryGetValue(uri, out catalog))
      {
        catalog = new DeploymentCatalog(uri);
        // A caller's callback replaces the rethrowing handler, so the caller must check
        // args.Error.
        if (completedAction != null)
          catalog.DownloadCompleted += (sender, args) => completedAction(args);
        else
          catalog.DownloadCompleted += DownloadCompleted;
        catalog.DownloadAsync();
        // Stored before the download ends, so ContainsXap is true while the download is still
        // running.
        catalogs[uri] = catalog;
        aggregateCatalog.Catalogs.Add(catalog);
        OnCatalogsChanged();
      }
    }
    public Boolean ContainsXap(string uri) {
      return catalogs.ContainsKey(uri);
    }
    public void RemoveXap(string uri)
    {
      DeploymentCatalog catalog;
      if (catalogs.TryGetValue(uri, out catalog))
      {
        // Dropping the entry means a later AddXap downloads the package again.
        aggregateCatalog.Catalogs.Remove(catalog);
        catalogs.Remove(uri);
      }
    }

    protected virtual void OnCatalogsChanged()
    {
      // The local copy keeps a handler removed between the check and the call from causing a null
      // invocation.
      var handler = CatalogsChanged;
      if (handler != null)
        handler(this, EventArgs.Empty);
    }
    public event EventHandler CatalogsChanged;

    public IEnumerable<ExportProvider> GetCustomExportProviders()
    {
      return null;
    }

    public ComposablePartCatalog InitializeContainer()
    {
      // Gives the locator the live shared catalog, so it also sees packages added later.
      return aggregateCatalog;
    }
  }
}
