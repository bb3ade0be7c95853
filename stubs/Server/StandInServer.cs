// Stand-in for the app's remote services: the API host, the protected API host, the app gateway, the web site's
// forms and hosted files, the address finder and the payment page. One ASP.NET Core server on this machine answers
// for all of them (the app sends every request here when SELVETOR_SERVER_URL names it). Its state is kept in memory,
// seeded from a JSON file (seed.json); each answer is one of the app's own models, computed from the request and that
// state, and written the way the app's request class reads it.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.DependencyInjection;

namespace SelveTor.Server
{
    /// <summary>
    /// The server, started on an address of this machine; Url is where it answers.
    /// </summary>
    public sealed class StandInServer : IDisposable
    {
        private const string Usage = "SelveTor.Server --seed FILE [--urls http://127.0.0.1:5080]";

        private readonly WebApplication app;

        private StandInServer(WebApplication app, ServerState state, string url)
        {
            this.app = app;
            State = state;
            Url = url;
        }

        /// <summary>The address the server answers on, such as http://127.0.0.1:41234.</summary>
        public string Url { get; }

        /// <summary>What the server holds: the seed and all that the app has sent since.</summary>
        public ServerState State { get; }

        /// <summary>
        /// Starts the server with the seed file's data, on the address given; port 0 takes a free one.
        /// </summary>
        public static StandInServer Start(string seedFile, string url = "http://127.0.0.1:0")
        {
            var state = new ServerState(Seed.Load(seedFile));

            var builder = WebApplication.CreateEmptyBuilder(new WebApplicationOptions());
            builder.WebHost.UseKestrelCore().UseUrls(url);
            builder.Services.AddRoutingCore();
            var app = builder.Build();
            if (Environment.GetEnvironmentVariable("SELVETOR_SERVER_LOG") == "1")
            {
                // Each request and its status, on the error output.
                app.Use(async (context, next) =>
                {
                    await next(context);
                    Console.Error.WriteLine("[server] " + context.Request.Method + " " + context.Request.Path + context.Request.QueryString + " -> " + context.Response.StatusCode);
                });
            }

            SignIn.Map(app, state);
            Registration.Map(app, state);
            Account.Map(app, state);
            Gateway.Map(app, state);
            HostedFiles.Map(app, state);
            ConsumerCollections.Map(app, state);
            AddressFinder.Map(app, state);
            Places.Map(app, state);
            Payment.Map(app, state);
            CustomerHelp.Map(app, state);
            Redelivery.Map(app, state);
            Tracking.Map(app, state);
            DeliveryChanges.Map(app, state);
            Push.Map(app, state);
            Sending.Map(app, state);
            ProofOfPosting.Map(app, state);
            Stamps.Map(app, state);

            app.StartAsync().GetAwaiter().GetResult();
            var address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
            return new StandInServer(app, state, address);
        }

        public void Dispose()
        {
            app.StopAsync().GetAwaiter().GetResult();
            ((IDisposable)app).Dispose();
        }

        /// <summary>Runs the server on its own until it is stopped.</summary>
        public static int Main(string[] args)
        {
            string seedFile = null;
            var url = "http://127.0.0.1:5080";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--seed":
                        seedFile = args[i + 1];
                        break;
                    case "--urls":
                        url = args[i + 1];
                        break;
                }
            }
            if (seedFile == null || args.Length % 2 != 0)
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }

            using var server = Start(seedFile, url);
            Console.WriteLine("answering on " + server.Url);
            server.app.WaitForShutdown();
            return 0;
        }
    }
}
