/*
 * Code-behind for the first page, exported as a Page with metadata name "A1" and position 1; each
 * import creates a new instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using System.ComponentModel.Composition;
using MultiNavigationTest.ViewModels;
using MEFedMVVM.ViewModelLocator;

namespace MultiNavigationTest.Views
{
    [ExportPageA("A1", 1)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class PageA1 : Page
    {
        public PageA1()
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
