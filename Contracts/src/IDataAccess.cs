/*
 * Contract through which callers read the full list of contacts.
 */
using System.Collections.Generic;
using Contracts.Models;

namespace Contracts
{
    public interface IDataAccess
    {
        IEnumerable<Contact> GetAllContacts();
    }
}
