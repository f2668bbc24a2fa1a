/*
 * Keeps a local database copy of a contact list in step with the server and serves reads from that
 * copy. When the app is online, GetContactList fetches the list by external reference. It then
 * updates the stored list, deletes it, or creates a new one, depending on the server's IsActive
 * flag and on whether owner, date or language differ. Every call ends by reading the list back
 * from the local repository. Both repositories are built once in the constructor, and the by-id
 * lookups read only local storage.
 */
using AutoMapper;
using System.Linq;
using System.Threading.Tasks;
using SOLVORO.Mobile.Core.DataServices.Base;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using Xamarin.Forms;
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Data.Repository;
using SOLVORO.Mobile.Data.Services;

namespace SOLVORO.Mobile.Core.DataServices
{
    public class ContactService : BaseDataService, IContactService
    {
        private readonly ContactRepository _contactRepository;
        private readonly IMapper _mapper;
        private readonly ContactListRepository _repository;
        public ContactService(IRequestProvider requestProvider, IMapper mapper) : base(requestProvider)
        {
            // Settings.LocalEventUserId is read once here and handed to both repositories, so a
            // later change to the setting does not reach these repository instances.
            _repository = new ContactListRepository(App.Database, Settings.LocalEventUserId);
            _contactRepository = new ContactRepository(App.Database, Settings.LocalEventUserId);
            _mapper = mapper;
        }

        public async Task<ContactList> GetContactList(string externalReference)
        {
            string _userSpecificFolder = DependencyService.Get<IPathService>().GetDocumentsPath();
            
            // Offline, the whole sync is skipped and the method falls straight through to the
            // final local read, which returns whatever was last saved for this reference.
            if (App.IsOnline)
            {
                // Update local copy from server
                ContactListDTO contactListFromServer = null;

                System.UriBuilder uri = new System.UriBuilder(GlobalSettings.GuestsEndpoint);
                // Assigning Path replaces any path already on GuestsEndpoint, so for reference
                // "ABC" the request goes to the endpoint's host with path
                // /contactlist/GetByExternalReference/ABC.
                uri.Path = "contactlist/GetByExternalReference/" + externalReference;
                var uriString = uri.ToString();
                contactListFromServer = await _requestProvider.GetAsync<ContactListDTO>(uriString);

                // A null response leaves the local copy exactly as it was.
                if (contactListFromServer != null)
                {
                    // This counts every server contact, including inactive ones that are filtered
                    // out before storing, so it can exceed the number of contacts saved locally.
                    TotalItems = contactListFromServer.Contacts.Count();

                    // Get local copy
                    ContactList localContactList = await _repository.GetByExternalReferenceAsync(externalReference);

                    // If exists then compare owner, dates and culture and update if needed
                    if (localContactList != null)
                    {
                        // A refresh runs if any one of three things differs: the stored owner id,
                        // a newer server date, or the stored culture. For example, same user and
                        // same date but a language switch from "en" to "de" still rebuilds the
                        // list so names are picked again in the new language.
                        if (Settings.LocalEventUserId != localContactList.EventUserId || contactListFromServer.LastUpdatedDate > localContactList.LastUpdatedDate || Settings.LanguageCode != localContactList.Culture)
                        {
                            if (contactListFromServer.IsActive)
                            {
                                localContactList.Culture = Settings.LanguageCode;
                                // A null server date is stored as DateTime.MinValue, so any later
                                // server version that carries a date will count as newer on the
                                // next call.
                                localContactList.LastUpdatedDate = contactListFromServer.LastUpdatedDate ?? default(System.DateTime);
                                // The name comes from the translation matching the current
                                // language, else the first translation; with no translations at
                                // all both branches leave Name null.
                                var translations = contactListFromServer.Translations?.FirstOrDefault(a => a.Culture == Settings.LanguageCode) ?? contactListFromServer.Translations?.FirstOrDefault();
                                if (translations != null)
                                {
                                    localContactList.Name = translations.Name;
                                }
                                else
                                {
                                    localContactList.Name = contactListFromServer.Translations?.FirstOrDefault()?.Name;
                                }

                                // Local contacts are replaced only when the server sends at least
                                // one. With an empty server list the old contacts stay here, but
                                // the removal step below then drops all of them, because none
                                // match.
                                if (contactListFromServer.Contacts != null && contactListFromServer.Contacts.Any())
                                {
                                    // Only active server contacts are mapped, so inactive ones
                                    // disappear from the stored list on the next refresh.
                                    var contactsList = _mapper.Map<System.Collections.Generic.ICollection<Contact>>(contactListFromServer.Contacts.Where(a => a.IsActive));
                                    localContactList.Contacts = contactsList;
                                }


                                // Each contact takes its group's PdfOrder and localized name from
                                // the server group whose ExternalReference equals
                                // ContactGroupExtRef. A contact with no matching group gets an
                                // empty group name and keeps its previous ContactGroupOrder.
                                foreach (var contact in localContactList.Contacts)
                                {
                                    var contactGroup = contactListFromServer.ContactGroups.FirstOrDefault(a => a.ExternalReference == contact.ContactGroupExtRef);
                                    if (contactGroup != null)
                                    {
                                        contact.ContactGroupOrder = contactGroup.PdfOrder;
                                        var translationGroup = contactGroup.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode);
                                        if (translationGroup != null)
                                        {
                                            contact.ContactGroup = translationGroup.Name;
                                        }
                                        else
                                        {
                                            contact.ContactGroup = contactGroup.Translations?.FirstOrDefault()?.Name;
                                        }
                                    }
                                    else
                                    {
                                        contact.ContactGroup = "";
                                    }

                                }


                                // Matching is by ExternalReference against all server contacts,
                                // inactive ones included. The step removes stale local contacts
                                // that survived because the server list was empty.
                                var itemsToRemove = localContactList.Contacts.Where(p => !contactListFromServer.Contacts.Any(l => p.ExternalReference == l.ExternalReference)).ToList();

                                foreach (var item in itemsToRemove)
                                {
                                    localContactList.Contacts.Remove(item);
                                }

                                await _repository.SaveAsync(localContactList);

                            }
                            else
                            {
                                // A list marked inactive on the server is deleted locally instead
                                // of being updated, so the final read no longer finds a saved copy
                                // of it.
                                await _repository.DeleteAsync(localContactList);
                            }

                        }
                    }
                    else
                    {
                        // With no local copy, an inactive server list is simply not stored.
                        if (contactListFromServer.IsActive)
                        {
                            // Create a new local entry
                            var newLocalContactList = new ContactList
                            {
                                CreatedDate = System.DateTime.UtcNow,
                                Culture = Settings.LanguageCode,
                                LastUpdatedDate = contactListFromServer.LastUpdatedDate ?? System.DateTime.UtcNow,
                                ExternalReference = contactListFromServer.ExternalReference,                                
                            };

                            var translations = contactListFromServer.Translations?.FirstOrDefault(a => a.Culture == Settings.LanguageCode) ?? contactListFromServer.Translations?.FirstOrDefault();
                            if (translations != null)
                            {
                                newLocalContactList.Name = translations.Name;
                            }
                            else
                            {
                                newLocalContactList.Name = contactListFromServer.Translations?.FirstOrDefault()?.Name;
                            }


                            if (contactListFromServer.Contacts != null && contactListFromServer.Contacts.Any())
                            {
                                var contactsList = _mapper.Map<System.Collections.Generic.ICollection<Contact>>(contactListFromServer.Contacts.Where(a => a.IsActive));
                                newLocalContactList.Contacts = contactsList;
                            }

                            // Group order and name are assigned the same way as in the update path
                            // above, by matching ContactGroupExtRef against the server groups.
                            foreach (var contact in newLocalContactList.Contacts)
                            {
                                var contactGroup = contactListFromServer.ContactGroups.FirstOrDefault(a => a.ExternalReference == contact.ContactGroupExtRef);
                                if (contactGroup != null)
                                {
                                    contact.ContactGroupOrder = contactGroup.PdfOrder;
                                    var translationGroup = contactGroup.Translations.FirstOrDefault(a => a.Culture == Settings.LanguageCode);
                                    if (translationGroup != null)
                                    {
                                        contact.ContactGroup = translationGroup.Name;
                                    }
                                    else
                                    {
                                        contact.ContactGroup = contactGroup.Translations?.FirstOrDefault()?.Name;
                                    }
                                }
                                else
                                {
                                    contact.ContactGroup = "";
                                }

                            }


                            await _repository.SaveAsync(newLocalContactList);
                        }
                    }
                }
            }

            // The result is always re-read from the repository, so callers get what is stored
            // after the sync, not the server DTO.
            return await _repository.GetByExternalReferenceAsync(externalReference); 
        }

        public async Task<ContactList> GetContactListById(int contactListId)
        {
            // Reads only local storage; this never contacts the server.
            return await _repository.GetByIdAsync(contactListId);
        }

        public async Task<Contact> GetContactById(int contactId)
        {
            return await _contactRepository.GetByIdAsync(contactId);
        }
    }
}
