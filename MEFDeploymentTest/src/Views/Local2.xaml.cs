/*
 * Plugin control exported as Local2; the constructor loads its XAML.
 */
using System.Windows.Controls;

namespace MEFDeploymentTest.Views
{
  [ExportMyControlPlugin("Local2")]
  public partial class Local2 : UserControl
  {
    public Local2()
    {
      InitializeComponent();
    }
  }
}
