/*
 * Declares looking up a contact list by numeric id or by external reference string, and a single
 * contact by id.
 */
using SOLVORO.Mobile.Data.Entity;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices.Interfaces
{
    public interface IContactService : IBaseDataService
    {
        Task<ContactList> GetContactListById(int contactListId);
        Task<Contact> GetContactById(int contactId);
        Task<ContactList> GetContactList(string contactListExternalReference);
    }
}
