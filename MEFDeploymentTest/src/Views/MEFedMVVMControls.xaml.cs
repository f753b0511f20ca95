/*
 * A control that only satisfies its own plugin import; the constructor does not set a DataContext.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel.Composition;

namespace MEFDeploymentTest.Views
{
  public partial class MEFedMVVMControls : UserControl
  {
    private IEnumerable<Lazy<UserControl, IMyControlPlugin>> specs;
    [ImportMany(AllowRecomposition = true)]
    public IEnumerable<Lazy<UserControl, IMyControlPlugin>> Specs
    {
      get { return specs; }
      set
      {
        if (value != specs)
        {
          specs = value;
        }
      }
    }

    public MEFedMVVMControls()
    {
      InitializeComponent();
      // Fills Specs from the host catalog; with recomposition allowed, packages added later
      // replace the set.
      CompositionInitializer.SatisfyImports(this);
    }
  }
}
