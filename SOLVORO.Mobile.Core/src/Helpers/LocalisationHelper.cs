using System.Globalization;

namespace SOLVORO.Mobile.Core.Helpers
{
    /// <summary>
    /// Looks texts up in the app's string resources (AppResources) for the current language.
    /// </summary>
    public static class LocalisationHelper
    {
        /// <summary>
        /// Returns the text for the key in Settings.LanguageCode, falling back to English, or the
        /// key itself when no resource holds it.
        /// </summary>
        public static string TryGetLocalisedTextForKey(string key)
        {
            if (string.IsNullOrEmpty(key))
                return key;

            CultureInfo culture;
            try
            {
                culture = CultureInfo.GetCultureInfo(Settings.LanguageCode);
            }
            catch (CultureNotFoundException)
            {
                culture = CultureInfo.InvariantCulture;
            }

            return AppResources.ResourceManager.GetString(key, culture) ?? key;
        }
    }
}
