/*
 * Keeps each setting in Xamarin.Essentials Preferences under a key made from its property name
 * with nameof. Renaming a property therefore also renames its key, and the value saved under the
 * old name is no longer read. An unset key does not throw: the getter returns a default instead,
 * which is 0 for numbers, false for flags, an empty string for text and "en" for LanguageCode.
 * Every get and set goes straight to the preferences store with no cached copy, so the next read
 * sees a value written anywhere. LocalisationHelper, ContactProfile and GuestProfile read these
 * values while they run.
 */
using System;
using Xamarin.Essentials;

namespace SOLVORO.Mobile.Core.Helpers
{
    /// <summary>
    /// The app's persisted settings, kept in the device's preferences so they survive a restart.
    /// </summary>
    public static class Settings
    {
        public static int LocalEventUserId
        {
            // Stays 0 until set; ContactProfile copies the value read at mapping time into each
            // Contact's EventUserId.
            get => Preferences.Get(nameof(LocalEventUserId), 0);
            set => Preferences.Set(nameof(LocalEventUserId), value);
        }

        public static int EventId
        {
            // Reads 0 while no event has been stored.
            get => Preferences.Get(nameof(EventId), 0);
            set => Preferences.Set(nameof(EventId), value);
        }

        /// <summary>
        /// Guid.Empty until a guest has registered on this device.
        /// </summary>
        public static Guid GuestReference
        {
            // Preferences hold the GUID as text. An unset entry reads as the empty string, which
            // fails to parse, as does any text that isn't a GUID, and both give Guid.Empty.
            get => Guid.TryParse(Preferences.Get(nameof(GuestReference), string.Empty), out var reference) ? reference : Guid.Empty;
            // Saved in Guid.ToString's default form, which Guid.TryParse in the getter reads back.
            set => Preferences.Set(nameof(GuestReference), value.ToString());
        }

        public static string LanguageCode
        {
            // Falls back to "en" when unset. LocalisationHelper turns it into a CultureInfo, and
            // GuestProfile compares it with == against each activity translation's Culture. The
            // stored code must match that text exactly, case included, for that translation to be
            // chosen.
            get => Preferences.Get(nameof(LanguageCode), "en");
            set => Preferences.Set(nameof(LanguageCode), value);
        }

        public static string EventExternalReference
        {
            get => Preferences.Get(nameof(EventExternalReference), string.Empty);
            set => Preferences.Set(nameof(EventExternalReference), value);
        }

        public static string BrandExternalReference
        {
            get => Preferences.Get(nameof(BrandExternalReference), string.Empty);
            set => Preferences.Set(nameof(BrandExternalReference), value);
        }

        public static string SubscriptionReference
        {
            get => Preferences.Get(nameof(SubscriptionReference), string.Empty);
            set => Preferences.Set(nameof(SubscriptionReference), value);
        }

        public static string UserId
        {
            get => Preferences.Get(nameof(UserId), string.Empty);
            set => Preferences.Set(nameof(UserId), value);
        }

        public static string FirstName
        {
            get => Preferences.Get(nameof(FirstName), string.Empty);
            set => Preferences.Set(nameof(FirstName), value);
        }

        public static string LastName
        {
            get => Preferences.Get(nameof(LastName), string.Empty);
            set => Preferences.Set(nameof(LastName), value);
        }

        public static string EventName
        {
            get => Preferences.Get(nameof(EventName), string.Empty);
            set => Preferences.Set(nameof(EventName), value);
        }

        public static string PersonalItineraryDateFormat
        {
            get => Preferences.Get(nameof(PersonalItineraryDateFormat), string.Empty);
            set => Preferences.Set(nameof(PersonalItineraryDateFormat), value);
        }

        public static string ProfilePhoto
        {
            get => Preferences.Get(nameof(ProfilePhoto), string.Empty);
            set => Preferences.Set(nameof(ProfilePhoto), value);
        }

        /// <summary>
        /// The push token handed over by the messaging service (the name is kept as its callers spell it).
        /// </summary>
        public static string PushNotitificationToken
        {
            get => Preferences.Get(nameof(PushNotitificationToken), string.Empty);
            set => Preferences.Set(nameof(PushNotitificationToken), value);
        }

        /// <summary>
        /// The key of the application resource holding the navigation bar's font.
        /// </summary>
        public static string NavbarFontFamily
        {
            get => Preferences.Get(nameof(NavbarFontFamily), string.Empty);
            set => Preferences.Set(nameof(NavbarFontFamily), value);
        }

        public static bool ConsentEmail
        {
            // The consent flags read false until set, so no consent is assumed before the guest
            // gives one.
            get => Preferences.Get(nameof(ConsentEmail), false);
            set => Preferences.Set(nameof(ConsentEmail), value);
        }

        public static bool ConsentPush
        {
            get => Preferences.Get(nameof(ConsentPush), false);
            set => Preferences.Set(nameof(ConsentPush), value);
        }

        public static bool ConsentSMS
        {
            get => Preferences.Get(nameof(ConsentSMS), false);
            set => Preferences.Set(nameof(ConsentSMS), value);
        }

        public static bool IsGuestCheckinEnabled
        {
            get => Preferences.Get(nameof(IsGuestCheckinEnabled), false);
            set => Preferences.Set(nameof(IsGuestCheckinEnabled), value);
        }

        public static bool IsPrimaryGuest
        {
            get => Preferences.Get(nameof(IsPrimaryGuest), false);
            set => Preferences.Set(nameof(IsPrimaryGuest), value);
        }

        public static bool IsPasskitEnabled
        {
            get => Preferences.Get(nameof(IsPasskitEnabled), false);
            set => Preferences.Set(nameof(IsPasskitEnabled), value);
        }
    }
}
