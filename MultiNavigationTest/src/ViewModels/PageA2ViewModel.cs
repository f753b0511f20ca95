/*
 * Has the same shape as the PageA1 view model: it is exported as "PageA2ViewModel" and has a fixed
 * title and one editable value.
 */
using System.ComponentModel.Composition;
using MEFedMVVM.Common;
using MEFedMVVM.ViewModelLocator;

namespace MultiNavigationTest.ViewModels
{
    [ExportViewModel("PageA2ViewModel")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class PageA2ViewModel:NotifyPropertyChangedBase
    {
        public string Title { get { return "PageA2"; } }
        private string value;
        public string Value
        {
            get { return value; }
            set
            {
               // Assigning the same string twice, for example "x" then "x", raises one
               // notification, not two.
               if(this.value != value)
               {
                   this.value = value;
                   OnPropertyChanged(() => Value);
               }
           }
        }

    }
}
