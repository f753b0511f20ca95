/*
 * A view model, exported by name through MEFedMVVM, that waits until the container reports it has
 * loaded before it fetches every contact and exposes them for binding. When a contact is selected,
 * it is broadcast through the mediator as the current-contact-changed message, so other parts of
 * the application can follow the selection. The first contact is selected automatically after
 * loading, which sends that broadcast once at startup.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using ApplicationCommon;
using Contracts;
using MEFedMVVM.Common;
using MEFedMVVM.Services.Contracts;
using MEFedMVVM.ViewModelLocator;
using Microsoft.Practices.Prism.Logging;

namespace Modules.ContactsList.ViewModels
{
    [ExportViewModel("ContactsViewModel")]
    public class ContactsListViewModel : NotifyPropertyChangedBase
    {
        private readonly IContainerStatus _containerStatus;
        private readonly ILoggerFacade _logger;
        private readonly IDataAccess _dataAccess;
        private readonly IMediator _mediator;
        private IEnumerable<Contracts.Models.Contact> _contacts;
        private Contracts.Models.Contact _selectedContact;

        [ImportingConstructor]           
        public ContactsListViewModel(IContainerStatus containerStatus,
                                     ILoggerFacade logger,
                                     IDataAccess dataAccess,
                                     IMediator mediator)
        {
            _containerStatus = containerStatus;
            _logger = logger;
            _dataAccess = dataAccess;
            _mediator = mediator;
            // Contacts stays null until this event fires, so bindings start out empty.
            containerStatus.ContainerLoaded += OnContainerLoaded;
        }

        private void OnContainerLoaded()
        {
            // Unsubscribing before loading makes the fetch run only once, even if the event is
            // raised again.
            _containerStatus.ContainerLoaded -= OnContainerLoaded;
            _logger.Log("Loading contact data", Category.Info, Priority.Low);
            Contacts = _dataAccess.GetAllContacts();
            // This goes through the setter, so the mediator announces the first contact, or null
            // when there are no contacts.
            SelectedContact = Contacts.FirstOrDefault();
        }

        public IEnumerable<Contracts.Models.Contact> Contacts
        {
            get { return _contacts; }
            // Only the load replaces the list, and each replacement notifies bindings.
            private set 
            { 
                _contacts = value;
                OnPropertyChanged(() => Contacts);
            }
        }

        public Contracts.Models.Contact SelectedContact
        {
            get { return _selectedContact; }
            set 
            { 
                _selectedContact = value;
                // Colleagues are notified on every assignment, even when the same contact is set
                // again, and before the change notification for bindings.
                _mediator.NotifyColleagues(MediatorMessages.CurrentContactChanged, _selectedContact);
                OnPropertyChanged(() => SelectedContact);
            }
        }
    }
}
