// Stand-in for Android.Media: MediaPlayer and ToneGenerator record what they play in the AudioManager, which also holds the ringer mode, so the device can print it.
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;

namespace Android.Media
{
    public enum AudioUsageKind
    {
        Media = 1
    }

    public class AudioAttributes : Java.Lang.Object
    {
        private AudioAttributes(AudioUsageKind usage)
        {
            Usage = usage;
        }

        public AudioUsageKind Usage { get; }

        public class Builder : Java.Lang.Object
        {
            private AudioUsageKind _usage;

            public Builder SetUsage(AudioUsageKind usage)
            {
                _usage = usage;
                return this;
            }

            public AudioAttributes Build() => new AudioAttributes(_usage);
        }
    }

    public class MediaPlayer : Java.Lang.Object
    {
        private string _source;

        public AudioAttributes AudioAttributes { get; private set; }

        public void SetAudioAttributes(AudioAttributes attributes)
        {
            AudioAttributes = attributes;
        }

        public Task SetDataSourceAsync(string path)
        {
            _source = path;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Does nothing here, while the platform call prepares the source and throws if no data
        /// source was set.
        /// </summary>
        public void Prepare()
        {
        }

        public void Start()
        {
            AudioManager.FromContext(Android.App.Application.Context).Played.Add(_source);
            Xamarin.Forms.Platform.Android.SystemUi.Report("play: " + _source);
        }

        /// <summary>Ends playback and frees the player.</summary>
        public void Release()
        {
            // Only reports a stop: nothing is freed, and Start still works afterwards, whereas the
            // platform player throws once released.
            Xamarin.Forms.Platform.Android.SystemUi.Report("stop: " + _source);
        }
    }

    public enum RingerMode
    {
        Silent = 0,
        Vibrate = 1,
        Normal = 2
    }

    public class AudioManager : Java.Lang.Object
    {
        internal AudioManager()
        {
        }

        public RingerMode RingerMode { get; set; } = RingerMode.Normal;

        /// <summary>What the speaker played (media files and tones), oldest first, for the device to print.</summary>
        public List<string> Played { get; } = new List<string>();

        public static AudioManager FromContext(Context context) => (AudioManager)context.GetSystemService(Context.AudioService);
    }

    public enum Stream
    {
        Music = 3
    }

    public enum Tone
    {
        CdmaPip = 35
    }

    public class ToneGenerator : Java.Lang.Object
    {
        private readonly Stream _stream;
        private readonly int _volume;

        public ToneGenerator(Stream streamType, int volume)
        {
            _stream = streamType;
            _volume = volume;
        }

        public bool StartTone(Tone toneType, int durationMs)
        {
            var tone = $"tone {toneType} {durationMs} ms on {_stream} at {_volume}";
            AudioManager.FromContext(Android.App.Application.Context).Played.Add(tone);
            Xamarin.Forms.Platform.Android.SystemUi.Report("play: " + tone);
            // Always true here, while the platform returns false when the tone cannot be started.
            return true;
        }
    }
}
