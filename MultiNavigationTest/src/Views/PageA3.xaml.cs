/*
 * Code-behind for the third and last page, exported as a Page with metadata name "A3" and position
 * 3; each import creates a new instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using MultiNavigationTest.ViewModels;
using System.ComponentModel.Composition;
using MEFedMVVM.ViewModelLocator;

namespace MultiNavigationTest.Views
{
    [ExportPageA("A3", 3)]
   [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class PageA3 : Page
    {
        public PageA3()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The override is empty, so arriving on this page runs no extra code.
        /// </summary>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
         
        }
    }
}
