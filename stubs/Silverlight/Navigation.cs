// Stands in for Silverlight's navigation library: a frame with its journal and content loaders.
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Navigation;
using System.Xml.Linq;

namespace System.Windows.Controls
{
    public interface INavigationContentLoader
    {
        IAsyncResult BeginLoad(Uri targetUri, Uri currentUri, AsyncCallback userCallback, object asyncState);
        bool CanLoad(Uri targetUri, Uri currentUri);
        void CancelLoad(IAsyncResult asyncResult);
        LoadResult EndLoad(IAsyncResult asyncResult);
    }

    /// <summary>
    /// Holds only loaded content; Silverlight's LoadResult can also carry a redirect URI, which
    /// this stub cannot express.
    /// </summary>
    public class LoadResult
    {
        public LoadResult(object loadedContent)
        {
            LoadedContent = loadedContent;
        }

        public object LoadedContent { get; private set; }
    }

    /// <summary>
    /// A relative URI names a XAML file of the application's assembly; the content is a new
    /// instance of that file's x:Class.
    /// </summary>
    public class PageResourceContentLoader : INavigationContentLoader
    {
        public IAsyncResult BeginLoad(Uri targetUri, Uri currentUri, AsyncCallback userCallback, object asyncState)
        {
            var assembly = Application.Current.GetType().Assembly;
            var load = new Task<object>(state =>
            {
                using (var stream = assembly.GetManifestResourceStream(targetUri.OriginalString.TrimStart('/')))
                {
                    var type = XDocument.Load(stream).Root.Attribute(XName.Get("Class", XamlLoader.Xaml)).Value;
                    return Activator.CreateInstance(assembly.GetType(type, true));
                }
            }, asyncState);
            load.RunSynchronously();
            userCallback(load);
            return load;
        }

        public bool CanLoad(Uri targetUri, Uri currentUri)
        {
            var assembly = Application.Current.GetType().Assembly;
            return assembly.GetManifestResourceInfo(targetUri.OriginalString.TrimStart('/')) != null;
        }

        public void CancelLoad(IAsyncResult asyncResult)
        {
        }

        public LoadResult EndLoad(IAsyncResult asyncResult)
        {
            return new LoadResult(((Task<object>)asyncResult).Result);
        }
    }

    /// <summary>
    /// Shows the content that its ContentLoader loads, and keeps a journal for back and forward.
    /// </summary>
    public class Frame : ContentControl
    {
        private readonly List<Uri> journal = new List<Uri>();
        private int position = -1;

        public INavigationContentLoader ContentLoader { get; set; } = new PageResourceContentLoader();

        public Uri CurrentSource
        {
            get { return position < 0 ? null : journal[position]; }
        }

        public bool CanGoBack
        {
            get { return position > 0; }
        }

        public bool CanGoForward
        {
            get { return position < journal.Count - 1; }
        }

        /// <summary>
        /// Navigated is the only navigation event this stub raises; Silverlight's Frame also has
        /// Navigating, NavigationFailed, NavigationStopped and FragmentNavigation.
        /// </summary>
        public event EventHandler<NavigationEventArgs> Navigated;

        public bool Navigate(Uri source)
        {
            Load(source, () =>
            {
                journal.RemoveRange(position + 1, journal.Count - position - 1);
                journal.Add(source);
                position++;
            });
            return true;
        }

        public void GoBack()
        {
            Load(journal[position - 1], () => position--);
        }

        public void GoForward()
        {
            Load(journal[position + 1], () => position++);
        }

        private void Load(Uri source, Action moveJournal)
        {
            if (!ContentLoader.CanLoad(source, CurrentSource))
                throw new ArgumentException("The content loader cannot load " + source, "source");
            ContentLoader.BeginLoad(source, CurrentSource, result =>
            {
                var loaded = ContentLoader.EndLoad(result);
                // A cancelled load leaves the frame where it is.
                if (loaded == null)
                    return;
                moveJournal();
                Content = loaded.LoadedContent;
                var args = new NavigationEventArgs(Content, source);
                (Content as Page)?.OnNavigatedTo(args);
                Navigated?.Invoke(this, args);
            }, null);
        }
    }
}
