/*
 * Android audio helper that plays an MP3 from a file path through one MediaPlayer kept in a field.
 * It also shows a localised alert when the phone's ringer is set to silent.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Content;
using Android.Media;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.Services.Interfaces;
using Java.IO;
using MediaPlayer = Android.Media.MediaPlayer;

namespace SOLVORO.Mobile.Droid.Services
{
    public class AudioService : IAudio
    {
        private MediaPlayer _mediaPlayer;
        
        public async Task<bool> PlayMp3File(string fileName)
        {
            // When the file does not exist, nothing plays and the method still returns true.
            if (new Java.IO.File(fileName).Exists())
            {
                // Each call replaces the field with a new player. The earlier player is
                // released here, which also ends its playback.
                _mediaPlayer?.Release();
                _mediaPlayer = new MediaPlayer();

                _mediaPlayer.SetAudioAttributes(new AudioAttributes.Builder().SetUsage(AudioUsageKind.Media)!.Build());
                await _mediaPlayer.SetDataSourceAsync(fileName);
                // Prepare is synchronous, so the call waits until the source is ready and Start
                // can begin playback.
                _mediaPlayer.Prepare();
                _mediaPlayer.Start();
            }

            return true;
        }

        /// <summary>
        /// The method is async void, so callers get no Task and cannot await the alert.
        /// </summary>
        public async void GetMobileSoundMode()
        {
            AudioManager audioManager = AudioManager.FromContext(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity);
            
            // Only Silent triggers the alert; Vibrate and Normal ringer modes pass without one.
            if (audioManager.RingerMode == RingerMode.Silent)
            {
                await Acr.UserDialogs.UserDialogs.Instance.AlertAsync(LocalisationHelper.TryGetLocalisedTextForKey("PhrasePage_CheckSilentMode"), @"Alert", @"OK");
            }
        }
    }
}
