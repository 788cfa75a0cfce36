/*
 * Lists the names of the commands that one management module offers, as a one-column result table.
 * The constructor keeps the shared module registry and registers the ModuleID argument.
 * HandleRequest then checks the request's arguments, reads the ID, finds the matching module in
 * the registry, and writes one row per command name before setting the total record count.
 */
using System;
using System.Linq;
using RoyalCommon.Server.RoyalServer;

namespace RoyalServer.ManagementEndpoint.Modules
{
    internal partial class ModuleManagement
    {
        public class GetAvailableModuleCommandNames : Module.RoyalManagementEndpointModuleCommandBase
        {
            private const string _moduleIdArgumentName = "ModuleID";

            /// <summary>
            /// Registry supplied by the constructor; each request looks the module up here at call
            /// time.
            /// </summary>
            private Module.ModuleInfo.ModuleInfo _moduleInfo;

            public override string Name
            {
                get
                {
                    return "GetAvailableModuleCommandNames";
                }
            }

            public GetAvailableModuleCommandNames(Module.ModuleInfo.ModuleInfo moduleInfo)
            {
                _moduleInfo = moduleInfo;

                Arguments.Add(new Module.RoyalManagementEndpointModuleCommandArgument(_moduleIdArgumentName, true, string.Empty, true));
            }

            public override void HandleRequest(RoyalServerRequest request, ResponseBuilder response)
            {
                Module.IRoyalManagementEndpointModule module = null;

                string moduleId = string.Empty;

                // Runs before the value loop, so any required-argument check fails before a value
                // is read.
                CheckRequiredArguments(request.RequestArguments);

                foreach (Module.RoyalManagementEndpointModuleCommandArgument argument in Arguments)
                {
                    if (argument.Name == _moduleIdArgumentName)
                    {
                        moduleId = argument.GetValue(request.RequestArguments);
                    }
                }

                // A value such as "   " counts as empty, so the request fails here before any
                // column is added.
                if (String.IsNullOrWhiteSpace(moduleId) == true)
                {
                    throw new ArgumentException(String.Format("{0} cannot be empty.", _moduleIdArgumentName));
                }

                response.AddResultTableColumn("Command Name", "The name of the command that may be issued.", typeof(string));

                // The match is an exact, case-sensitive string comparison; if several modules
                // share an ID, only the first one is used.
                module = _moduleInfo.GetAvailableModules().FirstOrDefault(o => o.ModuleId == moduleId);

                if (module == null)
                {
                    throw new Exception("The indicated module could not be found.");
                }

                foreach (Module.IRoyalManagementEndpointModuleCommand moduleCommand in module.GetAvailableCommands())
                {
                    response.AddResultTableRow(moduleCommand.Name);
                }

                // Taken from the command list's Count, so it equals the number of rows written as
                // long as the list is unchanged between the two calls.
                response.TotalRecords = module.GetAvailableCommands().Count;
            }
        }
    }
}
