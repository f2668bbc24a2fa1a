/*
 * Declares listing feed items, either with a force-refresh flag or for one feed setting reference,
 * fetching an item by id or external reference, fetching a setting by reference, and uploading a
 * DTO with an image stream and file name.
 */
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Data.Entity;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices.Interfaces
{
    public interface ISocialFeedService : IBaseDataService
    {
        Task<IEnumerable<SocialFeedContent>> GetFeedItems(bool isForceRefresh);

        Task<IEnumerable<SocialFeedContent>> GetFeedItems(string socialFeedSettingReference);

        Task<SocialFeedContent> GetFeedItemById(int feedItemId);

        Task<bool> UploadContentAsync(SocialFeedContentDTO dto, Stream image, string filename);

        Task<SocialFeedSetting> GetFeedSetting(string externalReference);

        Task<SocialFeedContent> GetFeedItemByExternalReference(string currentExternalReference);
    }
}
