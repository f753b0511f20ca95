/*
 * Main page view model exported to the MEFedMVVM locator. Its command asks the catalog service to
 * download two plugin packages.
 */
using System.Windows;
using System.Windows.Input;
using MEFedMVVM.Common;
using MEFedMVVM.ViewModelLocator;

namespace MEFDeploymentTest.ViewModels
{
  [ExportViewModel("MainPageViewModel")]
  public class MainPageViewModel
  {
    public string Name
    {
      get { return "MainPageViewModel"; }
    }

    public ICommand ComposeCommand { get; private set; }

    public MainPageViewModel()
    {
      // DeploymentCatalogService must be set before this runs. Running again changes nothing,
      // because AddXap skips known URIs, and download errors are rethrown.
      ComposeCommand = new DelegateCommand<object>(o =>
                                                     {
                                                       DeploymentCatalogService.AddXap("A.xap");
                                                       DeploymentCatalogService.AddXap("B.xap");
                                                     });
    }

    private IDeploymentCatalogService deploymentCatalogService;

    public IDeploymentCatalogService DeploymentCatalogService
    {
      get { return deploymentCatalogService; }
      set { deploymentCatalogService = value; }
    }
  }
}
