// Stands in for MEF's Silverlight additions: packages as catalogs, and the process-wide container
// that CompositionInitializer composes on.
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace System.ComponentModel.Composition.Hosting
{
    public class DeploymentCatalog : AggregateCatalog
    {
        private readonly string uri;

        /// <summary>
        /// The application's package: its assembly and the assemblies it references from its folder.
        /// </summary>
        public DeploymentCatalog()
        {
            var application = Application.Current.GetType().Assembly;
            Catalogs.Add(new AssemblyCatalog(application));
            foreach (var reference in application.GetReferencedAssemblies())
                if (File.Exists(Path.Combine(Folder, reference.Name + ".dll")))
                    Catalogs.Add(new AssemblyCatalog(Assembly.Load(reference)));
        }

        /// <summary>
        /// A .xap package at a path relative to the application's folder; its parts come with
        /// DownloadAsync.
        /// </summary>
        public DeploymentCatalog(string uriRelative)
        {
            uri = uriRelative;
        }

        public event EventHandler<AsyncCompletedEventArgs> DownloadCompleted;

        private static string Folder
        {
            get { return Path.GetDirectoryName(Application.Current.GetType().Assembly.Location); }
        }

        /// <summary>
        /// Loads the package's assemblies, then raises DownloadCompleted, through the dispatcher;
        /// a missing or bad package gives Error.
        /// </summary>
        public void DownloadAsync()
        {
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                Exception error = null;
                try
                {
                    using (var package = ZipFile.OpenRead(Path.Combine(Folder, uri)))
                        foreach (var entry in package.Entries.Where(e => e.Name.EndsWith(".dll")))
                            using (var stream = entry.Open())
                            using (var bytes = new MemoryStream())
                            {
                                stream.CopyTo(bytes);
                                Catalogs.Add(new AssemblyCatalog(Assembly.Load(bytes.ToArray())));
                            }
                }
                catch (Exception e)
                {
                    error = e;
                }
                DownloadCompleted?.Invoke(this, new AsyncCompletedEventArgs(error, false, null));
            });
        }
    }

    public static class CompositionHost
    {
        internal static CompositionContainer Container { get; private set; }

        public static void Initialize(params ComposablePartCatalog[] catalogs)
        {
            if (Container != null)
                throw new InvalidOperationException("CompositionHost is already initialized.");
            Container = new CompositionContainer(new AggregateCatalog(catalogs));
        }
    }
}

namespace System.ComponentModel.Composition
{
    public static class CompositionInitializer
    {
        /// <summary>
        /// Composes the part on CompositionHost's container, which keeps it for recomposition.
        /// </summary>
        public static void SatisfyImports(object attributedPart)
        {
            if (CompositionHost.Container == null)
                CompositionHost.Initialize(new DeploymentCatalog());
            var batch = new CompositionBatch();
            batch.AddPart(attributedPart);
            CompositionHost.Container.Compose(batch);
        }
    }
}
