/*
 * Code-behind for a user control exported as the plugin "ExtensionB2" through
 * ExportMyControlPlugin. Its constructor loads the control's XAML.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MEFDeploymentTest;
using MEFedMVVM.ViewModelLocator;
using MEFedMVVM.Common;
using MEFedMVVM.Services.Contracts;

namespace B.Views
{
  [ExportMyControlPlugin("ExtensionB2")]
  public partial class ExtensionB2 : UserControl
  {
    /// <summary>
    /// Hides the inherited DataContext so that assigning the reference already held does not set it
    /// again.
    /// </summary>
    public object DataContext
    {
      get { return base.DataContext; }
      set
      {
        // Compares references, so an equal but distinct object is still assigned.
        if (value != base.DataContext)
          base.DataContext = value;
      }
    }

    public ExtensionB2()
    {
      InitializeComponent();
    }
  }
}
