/*
 * Loads contacts from Contacts.xml and maps each contact element's name, surname and age
 * attributes onto a Contact, offered through MEF as the IDataAccess service. Any failure is logged
 * through the injected logger and yields an empty sequence.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using Contracts;
using Contracts.Models;
using Microsoft.Practices.Prism.Logging;
using MEFedMVVM.ViewModelLocator;

namespace XMLDataAccess
{
    [ExportService(ServiceType.Both, typeof(IDataAccess))]
    public class DataAccess : IDataAccess
    {
        private readonly ILoggerFacade _logger;
        [ImportingConstructor]
        public DataAccess(ILoggerFacade logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Get contacts from persistence container
        /// </summary>
        /// <returns>Contacts</returns>
        public IEnumerable<Contact> GetAllContacts()
        {            
            try
            {
                // The relative path resolves against the process's current directory.
                var contacts = XElement.Load("Contacts.xml");
                var result = from x in contacts.Elements("contact")
                             select
                                 new Contact()
                                     {
                                         // A missing attribute makes Value throw, and a
                                         // non-numeric age makes int.Parse throw; both land in the
                                         // catch below.
                                         Name = x.Attribute("name").Value, 
                                         Surname = x.Attribute("surname").Value,
                                         Age = int.Parse(x.Attribute("age").Value)
                                     };

                // ToList runs the query inside the try, so parse errors are caught here rather
                // than when the caller enumerates.
                return result.ToList();
            }
            catch (Exception)
            {
                _logger.Log("Error loading data", Category.Exception, Priority.High);
                // Callers cannot tell a load failure from a file with no contacts.
                return Enumerable.Empty<Contact>();
            }
        }
    }
}
