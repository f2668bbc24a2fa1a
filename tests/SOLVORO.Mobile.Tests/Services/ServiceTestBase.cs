/*
 * Gives each service test a launched app, a running back end and a signed-in guest, plus helpers
 * that reach services, the back end's stored collections and the count of traced errors. The field
 * initializer launches the harness before the constructor body runs, so the database the
 * constructor writes to already exists. xUnit creates one instance per test, so every test gets
 * its own harness, and Dispose shuts it down.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using SOLVORO.Mobile.Core;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.ViewModels.Base;
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Tests.Harness;

namespace SOLVORO.Mobile.Tests.Services
{
    /// <summary>
    /// Launches the app on a fresh device against a fresh back end, and signs the sample guest
    /// Anna in as registration leaves the device: her event user with a token, and the settings.
    /// </summary>
    public abstract class ServiceTestBase : IDisposable
    {
        /// <summary>
        /// The sample guest's identity; AnnaReference must stay a valid GUID string because the
        /// constructor parses it with Guid.Parse.
        /// </summary>
        protected const string EventReference = "e0000000-0000-0000-0000-000000000001";
        protected const string AnnaReference = "a0000000-0000-0000-0000-000000000001";
        protected const string AnnaUserId = "u-anna";

        protected readonly AppHarness _app = AppHarness.Launch();

        protected ServiceTestBase()
        {
            var eventUser = new EventUser
            {
                CreatedDate = DateTime.UtcNow,
                EventExternalReference = EventReference,
                GuestExternalReference = AnnaReference,
                UserExternalReference = AnnaUserId,
                AccessToken = "sample-token",
                AccessTokenExpiry = DateTime.UtcNow.AddDays(1),
                IsActive = true
            };
            Core.App.Database.EventUsers.Add(eventUser);
            // SaveChanges comes first so that eventUser.Id holds the stored row's key when it is
            // copied into the settings.
            Core.App.Database.SaveChanges();

            Settings.LocalEventUserId = eventUser.Id;
            Settings.GuestReference = Guid.Parse(AnnaReference);
            Settings.UserId = AnnaUserId;
            Settings.EventExternalReference = EventReference;
            Settings.EventId = 1;
            Settings.BrandExternalReference = "b0000000-0000-0000-0000-000000000001";
            Settings.LanguageCode = "en";
            Settings.FirstName = "Anna";
            // IsOnline is static on the app, so it is set true here to start each test online,
            // whatever the previous test left behind.
            Core.App.IsOnline = true;
        }

        /// <summary>
        /// A service as the app composes it.
        /// </summary>
        protected static T Resolve<T>() => ViewModelLocator.Resolve<T>();

        /// <summary>
        /// A path under the documents folder; when no parts are given, the result is the folder
        /// itself.
        /// </summary>
        protected static string Documents(params string[] parts) => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), Path.Combine(parts));

        /// <summary>
        /// What the back end holds in one of its collections.
        /// </summary>
        protected static async Task<JArray> BackEndStore(string collection)
        {
            using (var client = new HttpClient())
            {
                // A new client is used for each call and disposed afterwards; the response body
                // must be a JSON array, or JArray.Parse throws.
                return JArray.Parse(await client.GetStringAsync(GlobalSettings.GuestsEndpoint + "/store/" + collection));
            }
        }

        /// <summary>
        /// Counts the errors the app reports through CrashHelper while the action runs.
        /// </summary>
        protected static async Task<int> ErrorsTrackedDuring(Func<Task> action)
        {
            var listener = new CountingListener();
            Trace.Listeners.Add(listener);
            try
            {
                await action();
            }
            finally
            {
                // The listener is removed in finally, so a failing assertion inside the action
                // does not leave it counting in later tests.
                Trace.Listeners.Remove(listener);
            }
            return listener.Errors;
        }

        public void Dispose() => _app.Dispose();

        private class CountingListener : TraceListener
        {
            public int Errors;

            /// <summary>
            /// Only events at Error level are counted; Write and WriteLine do nothing, so plain
            /// trace text is ignored.
            /// </summary>
            public override void TraceEvent(TraceEventCache cache, string source, TraceEventType type, int id, string message)
            {
                if (type == TraceEventType.Error) Errors++;
            }

            /// <summary>
            /// The formatted overload counts as well, so an error traced with arguments is not
            /// missed.
            /// </summary>
            public override void TraceEvent(TraceEventCache cache, string source, TraceEventType type, int id, string format, params object[] args)
            {
                if (type == TraceEventType.Error) Errors++;
            }

            public override void Write(string message) { }

            public override void WriteLine(string message) { }
        }
    }
}
