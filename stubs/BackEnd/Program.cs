// Stand-in back end's entry point: `dotnet run --project stubs/BackEnd [-- --urls http://127.0.0.1:5080]`.
using Microsoft.Extensions.Hosting;

namespace SOLVORO.BackEnd
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var urls = "http://127.0.0.1:5080";
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--urls" && i + 1 < args.Length) urls = args[i + 1];
                else if (args[i].StartsWith("--urls=")) urls = args[i].Substring("--urls=".Length);
            }
            BackEndServer.Start(urls).WaitForShutdown();
        }
    }
}
