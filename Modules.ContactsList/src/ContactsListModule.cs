/*
 * A Prism module found through its MEF export; when initialized, it creates the contacts view and
 * puts it, already active, into the shell's main region.
 */
using System.ComponentModel.Composition;
using ApplicationCommon;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.MefExtensions.Modularity;

namespace Modules.ContactsList
{
    [ModuleExport(typeof(ContactsListModule))]
    public class ContactsListModule : IModule
    {
        private readonly IRegionManager _regionManager;

        [ImportingConstructor]
        public ContactsListModule(IRegionManager regionManager)
        {
            _regionManager = regionManager;
        }

        public void Initialize()
        {
            var contactsList = new ContactsList();
            // This lookup by the shared region name needs the shell to have registered the main
            // region before the module initializes.
            var region = _regionManager.Regions[Regions.MainRegion];
            region.Add(contactsList, "ContactsList");
            // Activating the view makes it the one the region shows.
            region.Activate(contactsList);
        }
    }
}
