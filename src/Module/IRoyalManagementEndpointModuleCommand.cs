using System.Collections.Generic;
using RoyalCommon.Server.RoyalServer;

namespace RoyalServer.ManagementEndpoint.Module
{
    /// <summary>
    /// A command of a module: its name, the arguments it takes, and the handler of a request.
    /// </summary>
    public interface IRoyalManagementEndpointModuleCommand
    {
        string Name { get; }

        List<RoyalManagementEndpointModuleCommandArgument> Arguments { get; }

        void HandleRequest(RoyalServerRequest request, ResponseBuilder response);
    }
}
