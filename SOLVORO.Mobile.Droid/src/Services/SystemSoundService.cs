/*
 * Plays a 150 ms pip tone on the music stream at full volume and returns an already completed task
 * without waiting for the tone.
 */
using System.Threading.Tasks;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.Services.Interfaces;
using Android.Media;

namespace SOLVORO.Mobile.Droid.Services
{
    public class SystemSoundService : ISystemSound
    {
        public Task PlaySystemSound()
        {
            ToneGenerator tg = new ToneGenerator(Stream.Music, 100);
            tg.StartTone(Tone.CdmaPip, 150);

            return Task.FromResult(0);
        }
    }
}
