/*
 * View model exported to the MEFedMVVM locator as MEFedMVVMControlsViewModel. It turns the
 * imported lazy plugin controls into ControlPluginViewModel wrappers. Recomposition is allowed, so
 * each time a package adds parts and MEF sets Specs again, the wrappers are rebuilt.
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
  [ExportViewModel("MEFedMVVMControlsViewModel")]
  public class MEFedMVVMControlsViewModel : NotifyPropertyChangedBase
  {
    public string Name
    {
      get { return "MEFedMVVMControlsViewModel"; }
    }

    private IEnumerable<Lazy<UserControl, IMyControlPlugin>> specs;
    [ImportMany(AllowRecomposition = true)]
    public IEnumerable<Lazy<UserControl, IMyControlPlugin>> Specs
    {
      get { return specs; }
      set
      {
        // A reference comparison, so an identical enumerable instance skips the rebuild.
        if (value != specs)
        {
          specs = value;
          // A fresh collection replaces the old one, which Collection cannot report on its own,
          // hence the Plugins notification.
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
