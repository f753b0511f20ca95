/*
 * Builds the page, composes it from the host catalog, then passes the service to the
 * MainPageViewModel that must already be its DataContext.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace MEFDeploymentTest
{
  public partial class MainPage : UserControl
  {
    public MainPage(IDeploymentCatalogService deploymentCatalogService)
    {
      InitializeComponent();
      CompositionInitializer.SatisfyImports(this);

      ((ViewModels.MainPageViewModel)DataContext).DeploymentCatalogService = deploymentCatalogService;
    }
  }
}
