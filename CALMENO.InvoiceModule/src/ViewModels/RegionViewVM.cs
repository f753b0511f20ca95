/*
 * View-model class with only an empty constructor and no state.
 */
namespace CALMENO.InvoiceModule.ViewModels
{
    public class RegionViewVM
    {
        public RegionViewVM()
        {

        }
    }
}
