/*
 * Declares fetching the custom field types for a given EntityType, returned as a list of DTOs.
 */
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Data.Enums;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices.Interfaces
{
    public interface ICustomFieldService : IBaseDataService
    {
        Task<List<CustomFieldTypeDTO>> GetAllByEntityTypeAsync(EntityType entityType);
    }
}
