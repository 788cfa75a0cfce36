/*
 * Provides the module that reports on the installed modules: its three commands list the modules,
 * the command names of one module and the shown arguments of one command, and each is built over
 * the same ModuleInfo.
 */
using System.Collections.Generic;

namespace RoyalServer.ManagementEndpoint.Modules
{
    /// <summary>
    /// The module that lists the installed modules, the commands of each and their arguments.
    /// </summary>
    internal partial class ModuleManagement : Module.IRoyalManagementEndpointModule
    {
        private List<Module.IRoyalManagementEndpointModuleCommand> _commands;

        public string ModuleId
        {
            get
            {
                return "ModuleManagement";
            }
        }

        public string FriendlyName
        {
            get
            {
                return "Module Management";
            }
        }

        public ModuleManagement(Module.ModuleInfo.ModuleInfo moduleInfo)
        {
            // The commands are built once per instance, and this order is what callers and
            // listings see, so index 1 is GetAvailableModuleCommandNames, as a test relies on.
            _commands = new List<Module.IRoyalManagementEndpointModuleCommand>
            {
                new GetAvailableModules(moduleInfo),
                new GetAvailableModuleCommandNames(moduleInfo),
                new GetAvailableModuleCommands(moduleInfo)
            };
        }

        public List<Module.IRoyalManagementEndpointModuleCommand> GetAvailableCommands()
        {
            return _commands;
        }
    }
}
