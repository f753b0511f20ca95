/*
 * Tests the contacts list module through MEF composition, with small fakes in place of the view's
 * container-loaded signal and the Prism logger. The first test builds the view model, DataAccess
 * and Mediator in one container, raises the loaded signal and checks the loaded contacts, the
 * selection and the mediator message. The second test calls DataAccess directly on unreadable and
 * absent files. Both tests share the Contacts.xml file in the working directory, so each one
 * writes or deletes it before reading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using MEFedMVVM.Services.CommonServices;
using MEFedMVVM.Services.Contracts;
using Microsoft.Practices.Prism.Logging;
using Modules.ContactsList.ViewModels;
using XMLDataAccess;
using Xunit;

namespace ContactsList.Tests
{
    public class ContactsListTests
    {
        // DataAccess reads Contacts.xml from the working directory.
        private static void WriteContacts(string xml)
        {
            File.WriteAllText("Contacts.xml", xml);
        }

        /// <summary>
        /// Records only each entry's category, so a test can check how many entries were logged and
        /// of which kind.
        /// </summary>
        private class Logger : ILoggerFacade
        {
            public readonly List<Category> Categories = new List<Category>();

            public void Log(string message, Category category, Priority priority)
            {
                Categories.Add(category);
            }
        }

        // Stands for the view's loading, which needs WPF.
        private class ContainerStatus : IContainerStatus
        {
            public event Action ContainerLoaded;

            /// <summary>
            /// Needs a subscriber, since the event is raised without a null check; the view model
            /// subscribes when it is composed.
            /// </summary>
            public void Load()
            {
                ContainerLoaded();
            }
        }

        [Fact]
        public void ViewModelLoadsTheContactsWhenLoadedAndSendsTheFirstToColleagues()
        {
            WriteContacts("<contacts><contact name='Anna' surname='Berger' age='34' /><contact name='Jonas' surname='Keller' age='41' /></contacts>");
            var status = new ContainerStatus();
            // The catalog holds only these three parts; their other imports are met by the values
            // composed on the next two lines.
            var container = new CompositionContainer(new TypeCatalog(typeof(ContactsListViewModel), typeof(DataAccess), typeof(Mediator)));
            container.ComposeExportedValue<IContainerStatus>(status);
            container.ComposeExportedValue<ILoggerFacade>(new Logger());
            object received = null;
            // Registered before the view model is created, so the message it sends on load is
            // caught under "ccc".
            container.GetExportedValue<IMediator>().Register("ccc", contact => received = contact);
            // The view model is exported under the contract name "ContactsViewModel" as object, so
            // it is fetched by that name and cast.
            var viewModel = (ContactsListViewModel)container.GetExportedValue<object>("ContactsViewModel");
            // Nothing is read until the container reports it has loaded.
            Assert.Null(viewModel.Contacts);

            status.Load();

            Assert.Equal(new[] { "Anna", "Jonas" }, viewModel.Contacts.Select(c => c.Name));
            Assert.Equal(41, viewModel.Contacts.Last().Age);
            Assert.Same(viewModel.Contacts.First(), viewModel.SelectedContact);
            Assert.Same(viewModel.SelectedContact, received);
        }

        [Fact]
        public void DataAccessLogsABadOrMissingFileAndGivesNoContacts()
        {
            // An age of 'many' cannot be read as a number, so the read fails even though the XML
            // is well formed.
            WriteContacts("<contacts><contact name='Anna' surname='Berger' age='many' /></contacts>");
            var logger = new Logger();
            Assert.Empty(new DataAccess(logger).GetAllContacts());
            File.Delete("Contacts.xml");
            Assert.Empty(new DataAccess(logger).GetAllContacts());
            // One Exception entry for each failed read: the bad age and the deleted file.
            Assert.Equal(new[] { Category.Exception, Category.Exception }, logger.Categories);
        }
    }
}
