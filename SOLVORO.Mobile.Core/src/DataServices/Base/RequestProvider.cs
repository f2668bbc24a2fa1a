/*
 * All public verbs funnel through CreateRequest, which builds the message and attaches the
 * caller's bearer token, and then through SendAsync, which reads the body, turns failure statuses
 * into exceptions and deserializes the JSON with the shared settings. The client is built once in
 * the constructor and can be rebuilt by UpdateHttpClient. The last module value set survives a
 * rebuild because it is kept in _module and re-applied. GetWithTimeoutAsync is a reachability
 * probe: it answers true or false instead of throwing or deserializing.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SOLVORO.Mobile.Core.Helpers;

namespace SOLVORO.Mobile.Core.DataServices.Base
{
    /// <summary>
    /// Sends JSON requests through one shared HttpClient. MyCustomizedHttpMessageHandler adds the
    /// subscription and culture headers; this class adds the module header and, when the local
    /// event user holds one, the access token as a bearer token. 401 and 403 raise
    /// ServiceAuthenticationException, any other failure status HttpRequestException.
    /// </summary>
    public class RequestProvider : IRequestProvider
    {
        /// <summary>
        /// UpdateModule removes this header before adding it, so a request carries exactly one
        /// module value.
        /// </summary>
        private const string ModuleHeader = "module";

        /// <summary>
        /// One settings object serves both directions. It converts dates to UTC and leaves null
        /// properties out of outgoing JSON.
        /// </summary>
        private readonly JsonSerializerSettings _serializerSettings;

        /// <summary>
        /// Not readonly because UpdateHttpClient replaces it; every call uses whichever client is
        /// current.
        /// </summary>
        private HttpClient _httpClient;

        /// <summary>
        /// Default module value sent until UpdateModule is called; UpdateHttpClient re-applies
        /// whatever is stored here.
        /// </summary>
        private string _module = "6";

        public RequestProvider()
        {
            _serializerSettings = new JsonSerializerSettings
            {
                DateTimeZoneHandling = DateTimeZoneHandling.Utc,
                NullValueHandling = NullValueHandling.Ignore
            };

            // Must run in the constructor because every method dereferences _httpClient. It also
            // applies the default module header.
            UpdateHttpClient();
        }

        public Task<TResult> GetAsync<TResult>(string uri)
        {
            return SendAsync<TResult>(HttpMethod.Get, uri, null);
        }

        public async Task<bool> GetWithTimeoutAsync(string uri, int timeoutSeconds)
        {
            // The token fires after timeoutSeconds. The resulting cancellation surfaces as
            // OperationCanceledException, which TaskCanceledException derives from.
            using (var cancellation = new CancellationTokenSource(TimeSpan.FromSeconds(timeoutSeconds)))
            {
                try
                {
                    // Unlike SendAsync, this maps no statuses and reads no body: a 401 simply
                    // gives false.
                    using (var response = await _httpClient.SendAsync(CreateRequest(HttpMethod.Get, uri, null), cancellation.Token))
                    {
                        return response.IsSuccessStatusCode;
                    }
                }
                catch (Exception ex) when (ex is HttpRequestException || ex is OperationCanceledException)
                {
                    // Other exceptions, such as one from the token lookup inside CreateRequest,
                    // still propagate.
                    return false;
                }
            }
        }

        public Task<TResult> PostAsync<TResult>(string uri)
        {
            return SendAsync<TResult>(HttpMethod.Post, uri, null);
        }

        /// <summary>
        /// TResult is both the request and the response type: data is serialized as the body, and
        /// the reply is read back into the same type.
        /// </summary>
        public Task<TResult> PostAsync<TResult>(string uri, TResult data)
        {
            return PostAsync<TResult, TResult>(uri, data);
        }

        public Task<TResult> PostAsync<TRequest, TResult>(string uri, TRequest data)
        {
            // The body is serialized before sending, so a serialization error is thrown before any
            // request goes out.
            return SendAsync<TResult>(HttpMethod.Post, uri, ToJsonContent(data));
        }

        /// <summary>
        /// Caller-built content, for example multipart, is sent unchanged and bypasses
        /// ToJsonContent.
        /// </summary>
        public Task<TResult> PostAsync<TResult>(string uri, HttpContent httpContent)
        {
            return SendAsync<TResult>(HttpMethod.Post, uri, httpContent);
        }

        public Task<TResult> PutAsync<TResult>(string uri, TResult data)
        {
            return PutAsync<TResult, TResult>(uri, data);
        }

        public Task<TResult> PutAsync<TRequest, TResult>(string uri, TRequest data)
        {
            return SendAsync<TResult>(HttpMethod.Put, uri, ToJsonContent(data));
        }

        public Task<TResult> DeleteAsync<TResult>(string uri)
        {
            return SendAsync<TResult>(HttpMethod.Delete, uri, null);
        }

        public void UpdateHttpClient()
        {
            // A new client starts with empty default headers, so the Accept and module headers
            // must be added again below.
            _httpClient = new HttpClient(new MyCustomizedHttpMessageHandler());
            _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            // Re-applies the stored module so a rebuild keeps the last value set, not the default.
            UpdateModule(_module);
        }

        public void CancelPendingRequests()
        {
            // Reaches only requests started on the current client.
            _httpClient.CancelPendingRequests();
        }

        public void UpdateModule(string module)
        {
            // Stored so that a later UpdateHttpClient can re-apply it.
            _module = module;
            // Add would append a second value to an existing header. Remove returns false rather
            // than throwing when the header is absent.
            _httpClient.DefaultRequestHeaders.Remove(ModuleHeader);
            _httpClient.DefaultRequestHeaders.Add(ModuleHeader, module);
        }

        private HttpContent ToJsonContent<TRequest>(TRequest data)
        {
            // A null property is dropped and a local DateTime is written as UTC. For example, {
            // Name = null, Id = 3 } becomes {"Id":3}.
            return new StringContent(JsonConvert.SerializeObject(data, _serializerSettings), Encoding.UTF8, "application/json");
        }

        private HttpRequestMessage CreateRequest(HttpMethod method, string uri, HttpContent content)
        {
            var request = new HttpRequestMessage(method, uri) { Content = content };

            // The token is looked up for each request, so a new token takes effect without
            // rebuilding the client. With no database or no matching user, no Authorization header
            // is set. Expiry is not checked here.
            var eventUser = App.Database?.EventUsers.FirstOrDefault(a => a.Id == Settings.LocalEventUserId);
            if (!string.IsNullOrEmpty(eventUser?.AccessToken))
            {
                // Set on the message rather than on the default headers, so each request carries
                // the user current at that moment.
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", eventUser.AccessToken);
            }

            return request;
        }

        private async Task<TResult> SendAsync<TResult>(HttpMethod method, string uri, HttpContent content)
        {
            using (var response = await _httpClient.SendAsync(CreateRequest(method, uri, content)))
            {
                // The body is read before the status checks so that both exceptions can carry the
                // server's text.
                var body = await response.Content.ReadAsStringAsync();

                // Checked before the general failure test so that 401 and 403 get their own
                // exception type.
                if (response.StatusCode == HttpStatusCode.Unauthorized || response.StatusCode == HttpStatusCode.Forbidden)
                {
                    throw new ServiceAuthenticationException(body);
                }

                if (!response.IsSuccessStatusCode)
                {
                    // For example, a 404 gives "404 Not Found: <body>" with StatusCode set on the
                    // exception.
                    throw new HttpRequestException($"{(int)response.StatusCode} {response.ReasonPhrase}: {body}", null, response.StatusCode);
                }

                // A JSON null body yields null for reference types, which is why callers such as
                // CustomFieldService add a fallback.
                return JsonConvert.DeserializeObject<TResult>(body, _serializerSettings);
            }
        }
    }
}
