/*
 * A control that creates a MEFControlsViewModel as its DataContext directly, not through the
 * locator, and then composes both itself and that view model from the host catalog.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel.Composition;
using MEFDeploymentTest.ViewModels;

namespace MEFDeploymentTest.Views
{
  public partial class MEFControls : UserControl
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
    public MEFControls()
    {
      InitializeComponent();
      // Must precede the next call, which composes this DataContext object; the view model carries
      // no export, so it is composed only here.
      DataContext = new MEFControlsViewModel();
      CompositionInitializer.SatisfyImports(this);
      CompositionInitializer.SatisfyImports(DataContext);
    }
  }
}
