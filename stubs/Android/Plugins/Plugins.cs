// Stand-in for the Android parts of Plugin.CurrentActivity (tracks the activity on screen) and Plugin.NFC (its start-up call).
using Android.App;
using Android.Content;

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        Activity Activity { get; set; }

        Context AppContext { get; }

        void Init(Application application);
    }

    public static class CrossCurrentActivity
    {
        public static ICurrentActivity Current { get; } = new CurrentActivityImplementation();

        internal static void ActivityShown(Activity activity) => ((CurrentActivityImplementation)Current).ActivityShown(activity);
    }

    internal class CurrentActivityImplementation : ICurrentActivity
    {
        private bool _tracking;

        public Activity Activity { get; set; }

        public Context AppContext => Application.Context;

        /// <summary>From here on the activity shown is tracked, as the plugin's lifecycle callbacks do.</summary>
        public void Init(Application application)
        {
            _tracking = true;
        }

        internal void ActivityShown(Activity activity)
        {
            if (_tracking)
            {
                Activity = activity;
            }
        }
    }
}

namespace Plugin.NFC
{
    public static class CrossNFC
    {
        /// <summary>The activity NFC intents are delivered to.</summary>
        internal static Activity Activity { get; private set; }

        public static void Init(Activity activity)
        {
            Activity = activity;
        }
    }
}
