using System.Collections.Generic;

namespace RoyalServer.ManagementEndpoint.Module.ModuleInfo
{
    /// <summary>
    /// Holds the modules installed in the management endpoint, in the order they were added.
    /// </summary>
    public class ModuleInfo
    {
        private List<IRoyalManagementEndpointModule> _modules = new List<IRoyalManagementEndpointModule>();

        public void AddModule(IRoyalManagementEndpointModule module)
        {
            _modules.Add(module);
        }

        public IEnumerable<IRoyalManagementEndpointModule> GetAvailableModules()
        {
            return _modules;
        }
    }
}
