// Stand-in for the analytics SDK's C# wrapper (Torvarel): what a remote command receives from the server.

namespace Torvarel
{
    public interface IRemoteCommandResponse
    {
        RemoteCommandPayload Payload { get; }
    }
}
