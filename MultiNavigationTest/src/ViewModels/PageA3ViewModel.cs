/*
 * Has the same shape as the other page view models: it is exported as "PageA3ViewModel" and has a
 * fixed title and one editable value.
 */
using System.ComponentModel.Composition;
using MEFedMVVM.Common;
using MEFedMVVM.ViewModelLocator;

namespace MultiNavigationTest.ViewModels
{
    [ExportViewModel("PageA3ViewModel")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class PageA3ViewModel:NotifyPropertyChangedBase
    {
        public string Title { get { return "PageA3"; } }
        private string value;
        public string Value
        {
            get { return value; }
            set
            {
               // Strings compare by value here, so reassigning identical text leaves bindings
               // untouched.
               if(this.value != value)
               {
                   this.value = value;
                   OnPropertyChanged(() => Value);
               }
           }
        }

    }
}
