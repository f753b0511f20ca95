/*
 * Wraps one lazily created plugin control together with its metadata. It shows the plugin's name
 * and a command that creates the control once. It exposes the control only after that creation.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using MEFedMVVM.Common;

namespace MEFDeploymentTest.ViewModels
{
  public class ControlPluginViewModel : NotifyPropertyChangedBase
  {
    public string Name
    {
      get { return spec.Metadata.Name; }
    }

    private Lazy<UserControl, IMyControlPlugin> spec;
    public ControlPluginViewModel(Lazy<UserControl, IMyControlPlugin> spec)
    {
      this.spec = spec;
      // Can run only until the control exists. A run forces creation, notifies bindings of
      // UserControl, and raises CanExecuteChanged so a bound button disables.
      InstantiateCommand = new DelegateCommand<object>(o =>
                                                         {
                                                           if (!spec.IsValueCreated)
                                                           {
                                                             // Reading Lazy.Value is what makes the control; the
                                                             // discard only keeps that side effect.
                                                             _ = spec.Value;
                                                             OnPropertyChanged(() => UserControl);
                                                             ((DelegateCommand<object>) InstantiateCommand).
                                                               RaiseCanExecuteChanged();
                                                           }
                                                         },
                                                       o => !spec.IsValueCreated);
    }

    public UserControl UserControl
    {
      // Gives null before creation, so binding to this property never creates the control itself.
      get { return spec.IsValueCreated ? spec.Value : null; }
    }

    public ICommand InstantiateCommand { get; private set; }
  }
}
