/*
 * Plugin marked ExportMyPlugin as Local1. It holds a Name that raises change notification only
 * when a different value is assigned.
 */
using MEFedMVVM.Common;
using MEFDeploymentTest.ViewModels;
using System.ComponentModel.Composition;

namespace MEFDeploymentTest.ViewModels
{
  [ExportMyPlugin("Local1")]
  public class Local1 : NotifyPropertyChangedBase
  {
    private string name = "Local1";
    public string Name
    {
      get { return name; }
      set
      {
        if (value != name)
        {
          name = value;
          OnPropertyChanged(() => Name);
        }
      }
    }
  }
}
