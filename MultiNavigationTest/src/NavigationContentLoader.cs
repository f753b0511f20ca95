/*
 * Serves frame navigation for the three PageA views. The first load of each URI goes to a
 * PageResourceContentLoader, and the loaded content is cached under the URI's original string.
 * BeginLoad either completes at once from the cache or waits for the base loader; in both cases it
 * fills a NavigationContentLoaderAsyncResult and invokes the caller's callback. EndLoad then
 * writes the content into the cache, so an entry is only added once a load has been finished
 * through EndLoad.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel.Composition;

namespace MultiNavigationTest
{
    /// <summary>
    /// NonShared creation gives every importer its own loader and therefore its own cache.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(INavigationContentLoader))]
    public class NavigationContentLoader : INavigationContentLoader
    {
        private PageResourceContentLoader baseLoader = new PageResourceContentLoader();
        private Dictionary<string, object> cache = new Dictionary<string, object>();
    
        public IAsyncResult BeginLoad(Uri targetUri, Uri currentUri,
            AsyncCallback userCallback, object asyncState)
        {
            var result = new NavigationContentLoaderAsyncResult(targetUri, asyncState);

            object cachedContentToLoad = null;
            
            // Example: navigating to "/Views/PageA2.xaml" again after an earlier completed EndLoad
            // finds that Page here, so the same instance and its state are shown again, and the
            // callback runs before BeginLoad returns.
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
                    
                    result.Content = baseResult.LoadedContent as Page;
                    result.IsCompleted = true;
                    userCallback(result);
                    
                }, asyncState);
            }
            return result;
        }

        public bool CanLoad(Uri targetUri, Uri currentUri)
        {
            if (targetUri.OriginalString == "/Views/PageA1.xaml" ||
                targetUri.OriginalString == "/Views/PageA2.xaml" ||
                targetUri.OriginalString == "/Views/PageA3.xaml")
                return true;
            return false;
        }

        /// <summary>
        /// Clearing IsCompleted makes a later EndLoad on this result return null.
        /// </summary>
        public void CancelLoad(IAsyncResult asyncResult)
        {
            var result = asyncResult as NavigationContentLoaderAsyncResult;
            if (result != null) result.IsCompleted = false;
        }

        public LoadResult EndLoad(IAsyncResult asyncResult)
        {
            var result = asyncResult as NavigationContentLoaderAsyncResult;

            if (result != null && result.IsCompleted)
            {
                cache[result.Uri.OriginalString] = result.Content;
                return new LoadResult(result.Content);
            }
            return null;
        }
    }

    /// <summary>
    /// There is no wait handle; completion is signalled only through IsCompleted and the callback
    /// passed to BeginLoad.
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
}
