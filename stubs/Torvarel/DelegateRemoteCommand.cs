// Stand-in for the analytics SDK's C# wrapper (Torvarel): a remote command handled by a delegate. With no
// network in the stand-in, no command arrives, so the delegate is kept but not called.

using System;

namespace Torvarel
{
    public class DelegateRemoteCommand : IRemoteCommand
    {
        public DelegateRemoteCommand(string commandName, string description)
        {
            CommandName = commandName;
            Description = description;
        }

        public string CommandName { get; }

        public string Description { get; }

        public Action<DelegateRemoteCommand, IRemoteCommandResponse> HandleResponseDelegate { get; set; }
    }
}
