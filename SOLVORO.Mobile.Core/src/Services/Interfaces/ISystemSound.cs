using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// Provides access to playing the default native sound
    /// </summary>
    public interface ISystemSound
    {
        /// <summary>
        /// Takes no arguments, so the sound played is chosen by the implementation.
        /// </summary>
        Task PlaySystemSound();
    }
}
