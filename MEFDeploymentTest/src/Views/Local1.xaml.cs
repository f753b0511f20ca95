/*
 * Plugin control exported as Local1; the constructor loads its XAML.
 */
using System.Windows.Controls;

namespace MEFDeploymentTest.Views
{
  [ExportMyControlPlugin("Local1")]
  public partial class Local1 : UserControl
  {
    public Local1()
    {
      InitializeComponent();
    }
  }
}
