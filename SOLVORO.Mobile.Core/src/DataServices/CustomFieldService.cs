/*
 * Fetches the custom field types defined for one entity kind from the guests API and never hands
 * back null.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SOLVORO.Mobile.Core.DataServices.Base;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Data.Enums;

namespace SOLVORO.Mobile.Core.DataServices
{
    public class CustomFieldService : BaseDataService, ICustomFieldService
    {
        public CustomFieldService(IRequestProvider requestProvider) : base(requestProvider)
        {
        }

        public async Task<List<CustomFieldTypeDTO>> GetAllByEntityTypeAsync(EntityType entityType)
        {
            // The enum is sent as its number, so value 2 gives the path
            // customfield/getallbyentitytype/2.
            var uri = new UriBuilder(GlobalSettings.GuestsEndpoint) { Path = $"customfield/getallbyentitytype/{(int)entityType}" };

            // A null reply becomes an empty list; 401, 403 and other failures still throw from the
            // request provider.
            return await _requestProvider.GetAsync<List<CustomFieldTypeDTO>>(uri.ToString()) ?? new List<CustomFieldTypeDTO>();
        }
    }
}
