/*
 * Declares login, login refresh, logout, account lookup by name and email, the current user id and
 * password reset, and inherits the progress and reset events of IBaseDataService.
 */
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices
{
    public interface IAuthenticationService : IBaseDataService
    {
        bool IsAuthenticated { get; }
        Task<bool> LoginAsync(string userName, string password);
        Task<bool> RefreshLoginAsync();
        Task LogoutAsync();
        Task<string> FindAsync(string userName, string email);
        string GetCurrentUserId();
        Task<bool> ResetPasswordAsync();
    }
}
