/*
 * Wraps each imported lazy plugin control in a ControlPluginViewModel. Recomposition is allowed,
 * so when catalogs change, MEF sets Specs again and the wrappers are rebuilt. Callers must compose
 * the object explicitly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using MEFedMVVM.Common;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using MEFDeploymentTest.Views;
using MEFedMVVM.ViewModelLocator;

namespace MEFDeploymentTest.ViewModels
{
  public class MEFControlsViewModel : NotifyPropertyChangedBase
  {
    public string Name
    {
      get { return "MEFControlsViewModel"; }
    }

    private IEnumerable<Lazy<UserControl, IMyControlPlugin>> specs;
    [ImportMany(AllowRecomposition = true)]
    public IEnumerable<Lazy<UserControl, IMyControlPlugin>> Specs
    {
      get { return specs; }
      set
      {
        // A reference comparison, so setting the same enumerable instance again skips the rebuild.
        if (value != specs)
        {
          specs = value;
          // Collection does not report item changes, so bindings learn of the new wrappers only
          // through the Plugins notification below.
          plugins = new Collection<ControlPluginViewModel>();
          foreach (var spec in specs)
            plugins.Add(new ControlPluginViewModel(spec));
          OnPropertyChanged(() => Specs);
          OnPropertyChanged(() => Plugins);
        }
      }
    }

    private Collection<ControlPluginViewModel> plugins; 
    public Collection<ControlPluginViewModel> Plugins
    {
      get { return plugins; }
    }
  }
}
