/*
 * Describes the visible arguments of one command of one management module, returning a four-column
 * table of name, default value, required flag and description. The constructor stores the module
 * registry and registers the ModuleID and CommandName arguments. HandleRequest checks the required
 * arguments, copies both values out of the request by matching argument names, and rejects blank
 * values. It then resolves the module by ID and the command by name, and throws an exception at
 * whichever step finds nothing.
 */
using System;
using System.Linq;
using RoyalCommon.Server.RoyalServer;

namespace RoyalServer.ManagementEndpoint.Modules
{
    internal partial class ModuleManagement
    {
        public class GetAvailableModuleCommands : Module.RoyalManagementEndpointModuleCommandBase
        {
            private const string _moduleIdArgumentName = "ModuleID";
            /// <summary>
            /// Key for the command to describe; it is later compared exactly against each command's
            /// Name.
            /// </summary>
            private const string _commandNameArgumentName = "CommandName";

            private Module.ModuleInfo.ModuleInfo _moduleInfo;

            public override string Name
            {
                get
                {
                    return "GetAvailableModuleCommands";
                }
            }

            public GetAvailableModuleCommands(Module.ModuleInfo.ModuleInfo moduleInfo)
            {
                _moduleInfo = moduleInfo;

                Arguments.Add(new Module.RoyalManagementEndpointModuleCommandArgument(_moduleIdArgumentName, true, string.Empty, true));
                Arguments.Add(new Module.RoyalManagementEndpointModuleCommandArgument(_commandNameArgumentName, true, string.Empty, true));
            }

            public override void HandleRequest(RoyalServerRequest request, ResponseBuilder response)
            {
                Module.IRoyalManagementEndpointModule module = null;

                string moduleId = string.Empty;
                string moduleCommandName = string.Empty;

                CheckRequiredArguments(request.RequestArguments);

                // Each registered argument reads its own value from the request; an argument whose
                // name matches neither constant leaves both locals unchanged.
                foreach (Module.RoyalManagementEndpointModuleCommandArgument argument in Arguments)
                {
                    if (argument.Name == _moduleIdArgumentName)
                    {
                        moduleId = argument.GetValue(request.RequestArguments);
                    }
                    else if (argument.Name == _commandNameArgumentName)
                    {
                        moduleCommandName = argument.GetValue(request.RequestArguments);
                    }
                }

                if (String.IsNullOrWhiteSpace(moduleId) == true)
                {
                    throw new ArgumentException(String.Format("{0} cannot be empty.", _moduleIdArgumentName));
                }

                // Checked after the module ID, so a request where both are blank reports only
                // ModuleID.
                if (String.IsNullOrWhiteSpace(moduleCommandName) == true)
                {
                    throw new ArgumentException(String.Format("{0} cannot be empty.", _commandNameArgumentName));
                }

                // The columns are added before the lookups, so they are already in the response if
                // a later lookup throws.
                response.AddResultTableColumn("Argument Name", "The name of the argument that can be sent with this command.", typeof(string));
                response.AddResultTableColumn("Default Value", "If the argument is not sent, this is the value that will be assumed.", typeof(string));
                // Typed as bool because argument.Required fills this column.
                response.AddResultTableColumn("Required?", "Whether or not the argument is required for this command.", typeof(bool));
                response.AddResultTableColumn("Argument Description", "The description for the argument.", typeof(string));


                module = _moduleInfo.GetAvailableModules().FirstOrDefault(o => o.ModuleId == moduleId);

                if (module == null)
                {
                    throw new Exception("The indicated module could not be found.");
                }

                Module.IRoyalManagementEndpointModuleCommand moduleCommand;

                // List.Find returns null when no command has this exact name, and the next check
                // turns that into an exception; if two commands share a name, the first one wins.
                moduleCommand = module.GetAvailableCommands().Find(o => o.Name == moduleCommandName);

                if (moduleCommand == null)
                {
                    throw new Exception("The indicated command could not be found for the module specified.");
                }

                foreach (Module.RoyalManagementEndpointModuleCommandArgument argument in moduleCommand.Arguments)
                {
                    // Only arguments not marked Hidden get a row, with their values written in the
                    // same order as the columns above.
                    if (argument.Hidden == false)
                    {
                        response.AddResultTableRow(argument.Name,
                                                   argument.DefaultValue,
                                                   argument.Required,
                                                   argument.Description
                                                  );
                    }
                }

                // The count leaves out hidden arguments, so it matches the rows added.
                response.TotalRecords = moduleCommand.Arguments.Count(o => o.Hidden == false);
            }
        }
    }
}
