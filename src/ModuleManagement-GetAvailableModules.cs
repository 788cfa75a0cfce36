/*
 * Lists every module in the shared registry as a two-column table of ID and friendly name. Unlike
 * the other module commands, it registers no arguments in its constructor, yet it still calls
 * CheckRequiredArguments before building the table.
 */
using System;
using System.Linq;
using RoyalCommon.Server.RoyalServer;

namespace RoyalServer.ManagementEndpoint.Modules
{
    internal partial class ModuleManagement
    {
        public class GetAvailableModules : Module.RoyalManagementEndpointModuleCommandBase
        {
            private Module.ModuleInfo.ModuleInfo _moduleInfo;

            public override string Name
            {
                get
                {
                    return "GetAvailableModules";
                }
            }

            public GetAvailableModules(Module.ModuleInfo.ModuleInfo moduleInfo)
            {
                _moduleInfo = moduleInfo;
            }

            public override void HandleRequest(RoyalServerRequest request, ResponseBuilder response)
            {
                CheckRequiredArguments(request.RequestArguments);

                response.AddResultTableColumn("Module Id", "The Id of the module.", typeof(string));
                response.AddResultTableColumn("Module Name", "The friendly name of the module.", typeof(string));

                foreach (Module.IRoyalManagementEndpointModule module in _moduleInfo.GetAvailableModules())
                {
                    response.AddResultTableRow(module.ModuleId,
                                               module.FriendlyName
                                              );
                }

                // Count() enumerates the registry a second time, so the total matches the rows
                // only if the set of modules is unchanged between the two calls. An empty registry
                // gives no rows and a total of zero.
                response.TotalRecords = _moduleInfo.GetAvailableModules().Count();
            }
        }
    }
}
