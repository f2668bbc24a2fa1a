// Stand-in for the event platform's back end host: starts the REST API over a fresh in-memory copy of sample-event.json.
using System;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Logging;

namespace SOLVORO.BackEnd
{
    public static class BackEndServer
    {
        /// <summary>Builds the app, seeds a fresh store from sample-event.json beside the assembly, starts listening on urls and returns without blocking.</summary>
        public static WebApplication Start(string urls)
        {
            var folder = Path.GetDirectoryName(typeof(BackEndServer).Assembly.Location);
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = folder, Args = Array.Empty<string>() });
            builder.WebHost.UseUrls(urls);
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            var app = builder.Build();
            new Api(Path.Combine(folder, "sample-event.json")).Map(app);
            app.StartAsync().GetAwaiter().GetResult();
            return app;
        }
    }
}
