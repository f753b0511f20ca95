using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel.Composition;

namespace MultiNavigationTest
{
    /// <summary>
    /// Created per import, so each frame that uses this loader has its own cache and its own base
    /// loader.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(INavigationContentLoader))]
    public class NavigationContentLoader : INavigationContentLoader
    {
        private PageResourceContentLoader baseLoader = new PageResourceContentLoader();
        /// <summary>
        /// Keyed by the URI's original string, so "/Views/PageA1.xaml" and an equivalent URI
        /// written differently get separate entries.
        /// </summary>
        private Dictionary<string, object> cache = new Dictionary<string, object>();
    
        public IAsyncResult BeginLoad(Uri targetUri, Uri currentUri,
            AsyncCallback userCallback, object asyncState)
        {
            var result = new NavigationContentLoaderAsyncResult(targetUri, asyncState);

            object cachedContentToLoad = null;
            
            // A cache hit calls back before BeginLoad returns, while CompletedSynchronously still
            // reports false.
            if(cache.TryGetValue(targetUri.OriginalString, out cachedContentToLoad))
            {
                result.Content = cachedContentToLoad;
                result.IsCompleted = true;
                userCallback(result);
            }else
            {
                baseLoader.BeginLoad(targetUri, currentUri, iar =>
                {
                    var baseResult = baseLoader.EndLoad(iar);
                    
                    // Anything the base loader loads that is not a Page becomes null content.
                    result.Content = baseResult.LoadedContent as Page;
                    result.IsCompleted = true;
                    userCallback(result);
                    
                }, asyncState);
            }
            return result;
        }

        /// <summary>
        /// Only the three exact relative strings are accepted; any other spelling of the same page
        /// returns false.
        /// </summary>
        public bool CanLoad(Uri targetUri, Uri currentUri)
        {
            if (targetUri.OriginalString == "/Views/PageA1.xaml" ||
                targetUri.OriginalString == "/Views/PageA2.xaml" ||
                targetUri.OriginalString == "/Views/PageA3.xaml")
                return true;
            return false;
        }

        /// <summary>
        /// Clearing IsCompleted makes a later EndLoad return null instead of content.
        /// </summary>
        public void CancelLoad(IAsyncResult asyncResult)
        {
            var result = asyncResult as NavigationContentLoaderAsyncResult;
            if (result != null) result.IsCompleted = false;
        }

        public LoadResult EndLoad(IAsyncResult asyncResult)
        {
            var result = asyncResult as NavigationContentLoaderAsyncResult;

            // Content is cached only on a completed EndLoad, so a page is stored the first time it
            // is shown and then reused on every revisit.
            if (result != null && result.IsCompleted)
            {
                // Overwrites any existing entry for the same URI rather than throwing on a
                // duplicate key.
                object addToCache = cache[result.Uri.OriginalString] = result.Content;
                return new LoadResult(addToCache);
            }
            return null;
        }
    }

    /// <summary>
    /// Carries the target URI and the loaded content from BeginLoad to EndLoad; completion is
    /// signalled only through the callback, never through a wait handle.
    /// </summary>
    public class NavigationContentLoaderAsyncResult : IAsyncResult
    {
        public Uri Uri { get; private set; }
        internal object Content { get; set; }

        public NavigationContentLoaderAsyncResult(Uri uri, object asyncState)
        {
            Uri = uri;
            AsyncState = asyncState;
        }

        public object AsyncState
        {
            get; private set;
        }

        public System.Threading.WaitHandle AsyncWaitHandle
        {
            get { return null;  }
        }

        public bool CompletedSynchronously
        {
            get { return false; }
        }

        public bool IsCompleted
        {
            get;
            set;
        }
    }

    public partial class App : Application
    {

        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            InitializeComponent();
        }
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // This is to enable the OOB WebRequest in Silverlight 3
            WebRequest.RegisterPrefix("http://", System.Net.Browser.WebRequestCreator.ClientHttp);
            WebRequest.RegisterPrefix("https://", System.Net.Browser.WebRequestCreator.ClientHttp);

            // Load the main control here
            this.RootVisual = new MainPage();
        }

        private void Application_Exit(object sender, EventArgs e)
        {

        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // If the app is running outside of the debugger, then report the exception using
            // the browser's error mechanism. On IE this will display it a yellow alert icon 
            // in the status bar and Firefox will display a script error.
            if (!System.Diagnostics.Debugger.IsAttached)
            {
                e.Handled = true;
                // Reporting is deferred to the dispatcher so the handler returns before the
                // browser script runs.
                Deployment.Current.Dispatcher.BeginInvoke(() => ReportErrorToDOM(e));
            }
        }

        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            try
            {
                var errorMsg = string.Concat(e.ExceptionObject.Message + e.ExceptionObject.StackTrace);
                // Double quotes and CRLF are replaced so the message stays inside the string
                // literal passed to Eval.
                errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", @"\n");

                System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }
    }
}
