using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// Provides access to the current device sound
    /// </summary>
    public interface IAudio
    {
        Task<bool> PlayMp3File(string fileName);

        /// <summary>
        /// Returns void, unlike PlayMp3File, which reports success as a bool.
        /// </summary>
        void GetMobileSoundMode();
    }
}
