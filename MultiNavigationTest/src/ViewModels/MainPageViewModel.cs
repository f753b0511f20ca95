/*
 * Empty view model exported to the MEFedMVVM locator as "MainPageViewModel".
 */
using MEFedMVVM.ViewModelLocator;

namespace MultiNavigationTest.ViewModels
{
    [ExportViewModel("MainPageViewModel")]
    public class MainPageViewModel
    {

    }
}
