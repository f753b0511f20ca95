/*
 * Defines a view model that MEFedMVVM's view model locator can resolve by the name
 * "ExtensionB1ViewModel". Composition builds it through the importing constructor, which supplies
 * a visual state manager. Name raises change notification only when its value actually changes.
 * HasVisualStateManager reports whether a non-null manager was supplied.
 */
using System.ComponentModel.Composition;
using MEFedMVVM.ViewModelLocator;
using MEFedMVVM.Common;
using MEFedMVVM.Services.Contracts;

namespace B.ViewModels
{
  [ExportViewModel("ExtensionB1ViewModel")]
  public class ExtensionB1ViewModel : NotifyPropertyChangedBase
  {
    private string name = "Plugin Extension B1";
    public string Name
    {
      get { return name; }
      set
      {
        // String comparison is by value, so assigning equal text raises no notification and causes
        // no binding refresh.
        if (value != this.name)
        {
          this.name = value;                    
          this.OnPropertyChanged(() => Name);
        }
      }
    }

    private IVisualStateManager visualStateManager;
    public bool HasVisualStateManager 
    {
      // False when the constructor received null.
      get { return this.visualStateManager != null; } 
    }

    [ImportingConstructor]
    public ExtensionB1ViewModel(IVisualStateManager visualStateManager)
    {
      this.visualStateManager = visualStateManager;
    }
  }
}
