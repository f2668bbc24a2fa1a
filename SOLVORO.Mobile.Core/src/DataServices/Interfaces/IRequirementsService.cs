/*
 * Declares listing special requirements, fetching one by external reference, uploading a
 * SpecialRequirementDTO and removing one by reference; the last two return success flags.
 */
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Data.Entity;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices.Interfaces
{
    public interface IRequirementsService : IBaseDataService
    {
        Task<IList<SpecialRequirement>> GetRequirements();

        Task<SpecialRequirement> GetRequiredDocumentExternalReference(string externalReference);
        Task<bool> UploadRequirementAsync(SpecialRequirementDTO dto);
        Task<bool> RemoveRequirementAsync(string externalReference);
    }
}
