/*
 * Tests the MEFDeploymentTest application by starting it once with the host's Program.Start and
 * working through its MainPage. From the page it reaches the main view model's deployment catalog
 * service and the two plugin list view models, which it finds through the x:Name registrations.
 * The tests compose packages A.xap and B.xap, instantiate one plugin's control, remove and re-add
 * a package, and check that a missing package is reported as an unhandled error. All tests share
 * one application and its catalogs. Each one therefore first brings them to the state it needs,
 * with Compose or RemoveXap, instead of relying on test order.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using MEFDeploymentTest;
using MEFDeploymentTest.ViewModels;
using MEFDeploymentTest.Views;
using SilverlightHost;
using Xunit;

namespace MEFDeploymentTest.Tests
{
  public class MEFDeploymentTestTests
  {
    // The application's composition is process-wide, so it is started once, as the plug-in does.
    private static readonly Application application = Program.Start(typeof(MainPage).Assembly);

    private static MainPage Page
    {
      get { return (MainPage)application.RootVisual; }
    }

    private static IDeploymentCatalogService Service
    {
      get { return ((MainPageViewModel)Page.DataContext).DeploymentCatalogService; }
    }

    private static string[] Names(object viewModel)
    {
      // Both list view models expose Plugins, but as different types, so the list is cast to
      // whichever type it has before reading names.
      var plugins = viewModel is MEFControlsViewModel ? ((MEFControlsViewModel)viewModel).Plugins : ((MEFedMVVMControlsViewModel)viewModel).Plugins;
      return plugins.Select(p => p.Name).OrderBy(n => n).ToArray();
    }

    private static object[] Lists
    {
      get
      {
        // Index 0 is always the MEFControls list and index 1 the MEFedMVVMControls list; the tests
        // below rely on this order.
        return new[] { ((MEFControls)Page.FindName("MEFControls")).DataContext, ((MEFedMVVMControls)Page.FindName("MEFedMVVMControls")).DataContext };
      }
    }

    private static void Compose()
    {
      ((MainPageViewModel)Page.DataContext).ComposeCommand.Execute(null);
      // The command's work completes only when the dispatcher queue is run, so assertions follow
      // this call.
      Program.RunDispatcher();
    }

    [Fact]
    public void StartShowsMainPageWithTheServiceAndTheLocalPlugins()
    {
      Assert.IsType<DeploymentCatalogService>(Service);
      Assert.IsType<MEFControlsViewModel>(Lists[0]);
      Assert.IsType<MEFedMVVMControlsViewModel>(Lists[1]);
      foreach (var list in Lists)
        Assert.Subset(Names(list).ToHashSet(), new[] { "Local1", "Local2" }.ToHashSet());
    }

    [Fact]
    public void ComposeAddsEachPackageOnceAndItsPluginsToBothLists()
    {
      // Clearing both packages first makes the first Compose add them, whatever earlier tests
      // left.
      Service.RemoveXap("A.xap");
      Service.RemoveXap("B.xap");
      var changes = 0;
      EventHandler counter = (sender, e) => changes++;
      Service.CatalogsChanged += counter;
      Compose();
      Compose();
      Service.CatalogsChanged -= counter;

      // Two changes over both Compose calls goes with A.xap and B.xap each being added once.
      Assert.Equal(2, changes);
      Assert.True(Service.ContainsXap("A.xap") && Service.ContainsXap("B.xap"));
      foreach (var list in Lists)
        Assert.Equal(new[] { "ExtensionA1", "ExtensionA2", "ExtensionB1", "ExtensionB2", "Local1", "Local2" }, Names(list));
    }

    [Fact]
    public void InstantiateBuildsTheControlOnceWithItsViewModelFromTheLocator()
    {
      // Ensures ExtensionB2 is present even if another test removed B.xap.
      Compose();
      var plugin = ((MEFControlsViewModel)Lists[0]).Plugins.Single(p => p.Name == "ExtensionB2");
      Assert.Null(plugin.UserControl);

      plugin.InstantiateCommand.Execute(null);
      var control = plugin.UserControl;
      // A second Execute must not replace the control: the same instance stays and the command is
      // disabled.
      plugin.InstantiateCommand.Execute(null);

      Assert.False(plugin.InstantiateCommand.CanExecute(null));
      Assert.Same(control, plugin.UserControl);
      // dynamic reads properties of a view model type that this test does not reference.
      dynamic viewModel = control.DataContext;
      Assert.Equal("B.ViewModels.ExtensionB2ViewModel", control.DataContext.GetType().FullName);
      Assert.True(viewModel.HasVisualStateManager);
      Assert.True(viewModel.HasDispatcherService);
    }

    [Fact]
    public void RemoveXapTakesPluginsOutAndAMissingPackageIsReportedByTheApplication()
    {
      Compose();
      Service.RemoveXap("B.xap");
      Assert.False(Service.ContainsXap("B.xap"));
      foreach (var list in Lists)
        Assert.DoesNotContain(Names(list), n => n.StartsWith("ExtensionB"));

      System.ComponentModel.AsyncCompletedEventArgs completed = null;
      // The callback sets completed only once the dispatcher has run the load.
      Service.AddXap("B.xap", args => completed = args);
      Program.RunDispatcher();
      Assert.Null(completed.Error);
      Assert.Contains("ExtensionB1", Names(Lists[1]));

      var handled = false;
      // Captures Handled as the application's handlers leave it.
      EventHandler<ApplicationUnhandledExceptionEventArgs> observer = (sender, e) => handled = e.Handled;
      var error = new StringWriter();
      var standardError = Console.Error;
      application.UnhandledException += observer;
      // The application writes its report to standard error; it is captured here and restored in
      // the finally block even if the dispatcher throws.
      Console.SetError(error);
      try
      {
        Service.AddXap("Missing.xap");
        Program.RunDispatcher();
      }
      finally
      {
        Console.SetError(standardError);
        application.UnhandledException -= observer;
      }
      Assert.True(handled);
      Assert.Contains("Unhandled Error in Silverlight Application", error.ToString());
    }
  }
}
