using System.Threading.Tasks;
using System.Net.Http;

namespace SOLVORO.Mobile.Core.DataServices.Base
{
    /// <summary>
    /// HTTP access for data services. Each call takes an endpoint URI and deserializes the response
    /// into the requested type. PostAsync(uri, data) and PutAsync(uri, data) without explicit type
    /// arguments bind to the single-type overloads, so the response is read back into data's own
    /// type. Use the two-type forms when the request and response types differ. The HttpContent
    /// overload sends a body that is already built, and its result type must be given explicitly
    /// because it cannot be inferred. GetWithTimeoutAsync returns only a success flag, not a body.
    /// CancelPendingRequests and UpdateHttpClient act on the shared client, so they affect every
    /// request in flight through it, not just one call.
    /// </summary>
    public interface IRequestProvider
    {
        /// <summary>
        /// Returns a deserialized object
        /// </summary>
        /// <typeparam name="TResult">Provide the return type</typeparam>
        /// <param name="uri">Provide the URI of the endpoint</param>
        /// <returns></returns>
        Task<TResult> GetAsync<TResult>(string uri);

        /// <summary>
        /// Returns true of false depending on the request outcome.
        /// </summary>
        /// <param name="uri">Provide the URI of the endpoint</param>
        /// <param name="timeoutSeconds">The number of seconds you want the request to time out after</param>
        /// <returns>True if the response was success otherwise false</returns>
        Task<bool> GetWithTimeoutAsync(string uri, int timeoutSeconds);

        /// <summary>
        /// Returns a deserialized object
        /// </summary>
        /// <typeparam name="TResult">Provide the return type</typeparam>
        /// <param name="uri">Provide the URI of the endpoint</param>
        /// <returns></returns>
        Task<TResult> PostAsync<TResult>(string uri);

        /// <summary>
        /// Returns a deserialized object
        /// </summary>
        /// <typeparam name="TResult">Provide the return type</typeparam>
        /// <param name="uri">Provide the URI of the endpoint</param>
        /// <param name="data">Provide the data to pass to the endpoint</param>
        /// <returns></returns>
        Task<TResult> PostAsync<TResult>(string uri, TResult data);

        /// <summary>
        /// Returns a deserialized object
        /// </summary>
        /// <typeparam name="TRequest">Provide the request object type</typeparam>
        /// <typeparam name="TResult">Provide the return type</typeparam>
        /// <param name="uri">Provide the URI of the endpoint</param>
        /// <param name="data">Provide the data to pass to the endpoint</param>
        /// <returns></returns>
        Task<TResult> PostAsync<TRequest, TResult>(string uri, TRequest data);

        /// <summary>
        /// Returns a deserialized object
        /// </summary>
        /// <typeparam name="TResult">Provide the return type</typeparam>
        /// <param name="uri">Provide the URI of the endpoint</param>
        /// <param name="httpContent">Provide the httpContent</param>
        /// <returns></returns>
        Task<TResult> PostAsync<TResult>(string uri, HttpContent httpContent);
        
        /// <summary>
        /// Returns a deserialized object
        /// </summary>
        /// <typeparam name="TResult">Provide the return type</typeparam>
        /// <param name="uri">Provide the URI of the endpoint</param>
        /// <param name="data">Provide the data to pass to the endpoint</param>
        /// <returns></returns>
        Task<TResult> PutAsync<TResult>(string uri, TResult data);

        /// <summary>
        /// Returns a deserialized object
        /// </summary>
        /// <typeparam name="TRequest">Provide the request object type</typeparam>
        /// <typeparam name="TResult">Provide the return type</typeparam>
        /// <param name="uri">Provide the URI of the endpoint</param>
        /// <param name="data">Provide the data to pass to the endpoint</param>
        /// <returns></returns>
        Task<TResult> PutAsync<TRequest, TResult>(string uri, TRequest data);

        /// <summary>
        /// Returns a deserialized object
        /// </summary>
        /// <typeparam name="TResult">Provide the return type</typeparam>
        /// <param name="uri">Provide the URI of the endpoint</param>
        /// <returns></returns>
        Task<TResult> DeleteAsync<TResult>(string uri);

        /// <summary>
        /// Recreate the Dependency Service HTTPClient
        /// </summary>
        void UpdateHttpClient();

        /// <summary>
        ///  Cancels any pending requests
        /// </summary>
        void CancelPendingRequests();

        /// <summary>
        /// Updates the module header value in the HTTP Client
        /// </summary>
        /// <param name="module"></param>
        void UpdateModule(string module);
    }
}
