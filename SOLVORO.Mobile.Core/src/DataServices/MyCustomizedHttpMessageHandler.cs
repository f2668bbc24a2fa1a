/*
 * Adds subscription and culture headers, read from Settings on every send, to each request made
 * through an HttpClient using this handler, then hands the request to the standard handler.
 */
using SOLVORO.Mobile.Core.Helpers;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace SOLVORO.Mobile.Core.DataServices
{
    public class MyCustomizedHttpMessageHandler : System.Net.Http.HttpClientHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            request.Headers.Add("subscription", Settings.SubscriptionReference);
            request.Headers.Add("culture", Settings.LanguageCode);
            return base.SendAsync(request, cancellationToken);
        }
    }
}
