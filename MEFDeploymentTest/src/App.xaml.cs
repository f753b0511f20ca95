/*
 * Starts the Silverlight app: it registers the client HTTP stack for web requests, builds the
 * shared composition catalog and shows MainPage with a catalog service. Outside a debugger,
 * unhandled exceptions are marked handled and rethrown in the hosting page as a JavaScript Error.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace MEFDeploymentTest
{
  public partial class App : Application
  {

    public App()
    {
      this.Startup += this.Application_Startup;
      this.Exit += this.Application_Exit;
      this.UnhandledException += this.Application_UnhandledException;
      this.InitializeComponent();
    }

    private void Application_Startup(object sender, StartupEventArgs e)
    {
      // Routes http and https requests made through WebRequest to the client networking stack
      // instead of the browser stack.
      System.Net.WebRequest.RegisterPrefix("http://", System.Net.Browser.WebRequestCreator.ClientHttp);
      System.Net.WebRequest.RegisterPrefix("https://", System.Net.Browser.WebRequestCreator.ClientHttp);
      // Must run before the service is constructed, because the service hands out the static
      // catalog that Initialize creates.
      DeploymentCatalogService.Initialize();
      this.RootVisual = new MainPage(new DeploymentCatalogService());
    }

    private void Application_Exit(object sender, EventArgs e)
    {

    }
    private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
    {
      if (!Debugger.IsAttached)
      {
        e.Handled = true;
        // Reporting is queued on the dispatcher, so the handler returns before the page script
        // runs.
        Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
      }
    }
    private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
    {
      try
      {
        string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
        // Keeps the text inside the JavaScript double-quoted literal: `Bad "x"` becomes `Bad 'x'`,
        // and CRLF becomes a literal \n.
        errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", @"\n");

        System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
      }
      catch (Exception)
      {
      }
    }
  }
}
