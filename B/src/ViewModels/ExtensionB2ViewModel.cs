/*
 * Defines a view model that the locator can resolve by the name "ExtensionB2ViewModel".
 * Composition injects both a visual state manager and a dispatcher service through the importing
 * constructor. Name notifies only on real changes, and each Has property reports whether its
 * service arrived non-null.
 */
using System.ComponentModel.Composition;
using MEFedMVVM.ViewModelLocator;
using MEFedMVVM.Common;
using MEFedMVVM.Services.Contracts;

namespace B.ViewModels
{
  [ExportViewModel("ExtensionB2ViewModel")]
  public class ExtensionB2ViewModel : NotifyPropertyChangedBase
  {
    private string name = "Plugin Extension B2";
    public string Name
    {
      get { return name; }
      set
      {
        // Equal text returns early, so no PropertyChanged event fires for it.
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
      get { return this.visualStateManager != null; } 
    }


    private IDispatcherService dispatcherService;
    public bool HasDispatcherService
    {
      // False when the constructor received null.
      get { return this.dispatcherService != null; }
    }


    /// <summary>
    /// Composition must be able to supply both services before it can create this view model.
    /// </summary>
    [ImportingConstructor]
    public ExtensionB2ViewModel(
      IVisualStateManager visualStateManager,
      IDispatcherService dispatcherService)
    {
      this.visualStateManager = visualStateManager;
      this.dispatcherService = dispatcherService;
    }
  }
}
