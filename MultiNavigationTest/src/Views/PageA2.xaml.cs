/*
 * Code-behind for the second page, exported as a Page with metadata name "A2" and position 2; each
 * import creates a new instance.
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
    [ExportPageA("A2", 2)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class PageA2 : Page
    {
        public PageA2()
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
