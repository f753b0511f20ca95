// Stands in for Silverlight's browser bridge and its client HTTP stack. There is no browser here:
// a script for the page is written to standard error.
using System.Net;

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}

namespace System.Net.Browser
{
    public static class WebRequestCreator
    {
        /// <summary>
        /// Makes ordinary HTTP requests.
        /// </summary>
        public static IWebRequestCreate ClientHttp { get; } = new ClientHttpCreator();

        private class ClientHttpCreator : IWebRequestCreate
        {
            public WebRequest Create(Uri uri)
            {
                return WebRequest.CreateHttp(uri);
            }
        }
    }
}
