/*
 * Page view model exported to MEFedMVVM as "PageA1ViewModel", with a new instance per import. It
 * offers a fixed Title and a Value that raises PropertyChanged only when the string actually
 * changes.
 */
using System.ComponentModel.Composition;
using MEFedMVVM.Common;
using MEFedMVVM.ViewModelLocator;

namespace MultiNavigationTest.ViewModels
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ExportViewModel("PageA1ViewModel")]
    public class PageA1ViewModel:NotifyPropertyChangedBase
    {
        public string Title { get { return "PageA1";  } }
        private string value;
        public string Value { get { return value; } 
            set
            {
               if(this.value != value)
               {
                   this.value = value;
                   OnPropertyChanged(() => Value);
               }
            } 
        }

    }
}
