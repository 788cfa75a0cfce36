using System;
using System.Collections.Generic;
using RoyalCommon.Server.RoyalServer;

namespace RoyalServer.ManagementEndpoint.Module
{
    /// <summary>
    /// The base of a module command: holds its declared arguments and checks that the required
    /// ones were sent.
    /// </summary>
    public abstract class RoyalManagementEndpointModuleCommandBase : IRoyalManagementEndpointModuleCommand
    {
        public abstract string Name { get; }

        public List<RoyalManagementEndpointModuleCommandArgument> Arguments { get; } = new List<RoyalManagementEndpointModuleCommandArgument>();

        public abstract void HandleRequest(RoyalServerRequest request, ResponseBuilder response);

        // Only whether a required argument was sent is checked; blank values are left to the
        // command.
        protected void CheckRequiredArguments(Dictionary<string, string> requestArguments)
        {
            foreach (RoyalManagementEndpointModuleCommandArgument argument in Arguments)
            {
                if (argument.Required == true && requestArguments.ContainsKey(argument.Name) == false)
                {
                    throw new ArgumentException(String.Format("{0} is required.", argument.Name));
                }
            }
        }
    }
}
