/*
 * Declares custom content lookups by external reference, id or section id, fetching a single
 * section, listing all content and refreshing a content's files by reference. Two of these calls
 * take a flag that forces a refresh or a remote fetch.
 */
using SOLVORO.Mobile.Data.Entity;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices.Interfaces
{
    public interface ICustomContentService : IBaseDataService
    {
        Task<CustomContent> GetCustomContent(string externalReference, bool isForceRefresh);
        Task<IList<CustomContent>> GetAllCustomContent(bool isForceRemote);
        Task<CustomContent> GetCustomContentById(int customContentId);
        Task<CustomContentSection> GetCustomContentSectionById(int customContentId);
        Task<CustomContent> GetCustomContentBySectionIdAsync(int sectionId);
        Task<CustomContent> RefreshCustomContentFilesAsync(string reference);
    }
}
