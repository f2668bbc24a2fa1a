using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using SOLVORO.Mobile.Core.DataServices.Base;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Data.Services;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.DataServices
{
    /// <summary>
    /// Shared plumbing of the data services: the request provider, sync progress and file
    /// downloads into the local documents folder.
    /// </summary>
    public abstract class BaseDataService : IBaseDataService
    {
        protected IRequestProvider _requestProvider;

        private int _currentItem;

        protected BaseDataService(IRequestProvider requestProvider)
        {
            _requestProvider = requestProvider;
        }

        public event EventHandler<ProgressEventArgs> ProgressEvent;

        public event EventHandler<ResetConnectionEventArgs> ResetConnectionEvent;

        /// <summary>
        /// Number of items the current sync handles.
        /// </summary>
        public int TotalItems { get; set; }

        /// <summary>
        /// The item the current sync is at; each change raises ProgressEvent.
        /// </summary>
        public int CurrentItem
        {
            get { return _currentItem; }
            set
            {
                _currentItem = value;
                ProgressEvent?.Invoke(this, new ProgressEventArgs { TotalItems = TotalItems, CurrentItem = value });
            }
        }

        /// <summary>
        /// True when the local event user holds an access token that has not expired.
        /// </summary>
        protected bool CheckAccessToken()
        {
            var eventUser = App.Database?.EventUsers.FirstOrDefault(a => a.Id == Settings.LocalEventUserId);

            return !string.IsNullOrEmpty(eventUser?.AccessToken)
                && (eventUser.AccessTokenExpiry == null || eventUser.AccessTokenExpiry > DateTime.UtcNow);
        }

        /// <summary>
        /// Downloads url into localPath. An existing file is kept unless overwrite is true. A
        /// failed download is logged, not thrown.
        /// </summary>
        protected async Task SaveRemoteFileToLocal(string url, string localPath, bool overwrite = true)
        {
            if (string.IsNullOrEmpty(url) || (!overwrite && File.Exists(localPath)))
            {
                return;
            }

            try
            {
                using (var httpClient = new HttpClient())
                using (var stream = await httpClient.GetStreamAsync(url))
                {
                    await SaveFileStream(localPath, stream);
                }
            }
            catch (Exception ex)
            {
                ex.TrackError();
            }
        }

        /// <summary>
        /// Writes the stream to path, replacing any file there and creating its folder.
        /// </summary>
        protected async Task SaveFileStream(string path, Stream stream)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));

            using (var fileStream = File.Create(path))
            {
                await stream.CopyToAsync(fileStream);
            }
        }

        /// <summary>
        /// Asks the back end (path) for the wallet pass of the request, saves it as passes/{name}.pkpass
        /// in the documents folder and returns its local path; a refusal throws with its reason.
        /// </summary>
        protected async Task<string> SaveWalletPassAsync<TRequest>(string path, TRequest request, string name)
        {
            var result = await _requestProvider.PostAsync<TRequest, ResultDTO<string>>(GuestsUri(path), request);

            if (result == null || !result.Success)
            {
                throw new Exception(result?.Error);
            }

            var localPath = Path.Combine(DependencyService.Get<IPathService>().GetDocumentsPath(), "passes", $"{name}.pkpass");
            await SaveRemoteFileToLocal(result.Value, localPath);

            return localPath;
        }

        /// <summary>
        /// The guests API address of path (and query): the endpoint setting is scheme, host and port only.
        /// </summary>
        protected static string GuestsUri(string path, string query = null)
        {
            return new UriBuilder(GlobalSettings.GuestsEndpoint) { Path = path, Query = query }.ToString();
        }
    }
}
