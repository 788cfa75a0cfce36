using System.Collections.Generic;

namespace RoyalServer.ManagementEndpoint.Module
{
    /// <summary>
    /// A module installed in the management endpoint, offering a list of commands.
    /// </summary>
    public interface IRoyalManagementEndpointModule
    {
        string ModuleId { get; }

        string FriendlyName { get; }

        List<IRoyalManagementEndpointModuleCommand> GetAvailableCommands();
    }
}
