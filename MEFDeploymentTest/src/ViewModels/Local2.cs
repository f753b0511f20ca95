/*
 * Plugin marked ExportMyPlugin as Local2. It holds a Name that raises change notification only
 * when a different value is assigned.
 */
using MEFedMVVM.Common;
using MEFDeploymentTest.ViewModels;
using System.ComponentModel.Composition;

namespace MEFDeploymentTest.ViewModels
{
  [ExportMyPlugin("Local2")]
  public class Local2 : NotifyPropertyChangedBase
  {
    private string name = "Local2";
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
