// Part of the stand-in for the app's remote services: what the server holds, in memory.
namespace SelveTor.Server
{
    /// <summary>
    /// The server's data: the seed, and what the app's requests have changed since. Each service keeps its part in
    /// a file of its own; every change is made under Gate.
    /// </summary>
    public sealed partial class ServerState
    {
        public ServerState(Seed seed)
        {
            Seed = seed;
            LoadSignIn();
            LoadCollections();
            LoadRedelivery();
            LoadTracking();
            LoadPlaces();
            LoadSending();
            LoadStamps();
        }

        public Seed Seed { get; }

        /// <summary>Taken while reading or changing the state, since requests come on many threads.</summary>
        public object Gate { get; } = new object();
    }
}
