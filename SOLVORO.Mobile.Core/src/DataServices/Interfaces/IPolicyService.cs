/*
 * Declares event policy handling by policy reference: fetching a policy, checking and recording
 * acceptance, signing with signature data for a guest, and checking that guest's signature status.
 */
using SOLVORO.Mobile.Data.Entity;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices.Interfaces
{
    public interface IPolicyService : IBaseDataService
    {
        Task<EventPolicy> GetPolicyByExternalReference(string policyReference);

        Task<bool> IsAccepted(string policyReference);

        Task<bool> AcceptPolicy(string policyReference);

        Task<bool> SignAndAcceptPolicyAsync(string policyReference, string signatureData, string guestReference);

        Task<bool> CheckPolicySignatureStatusAsync(string policyReference, string guestReference);
    }
}
