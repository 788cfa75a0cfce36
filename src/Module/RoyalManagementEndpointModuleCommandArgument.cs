using System.Collections.Generic;

namespace RoyalServer.ManagementEndpoint.Module
{
    /// <summary>
    /// An argument that a module command declares, with its default value and whether it is
    /// required and shown in the argument listing.
    /// </summary>
    public class RoyalManagementEndpointModuleCommandArgument
    {
        public string Name { get; }

        public bool Required { get; }

        public string DefaultValue { get; }

        public bool Hidden { get; }

        public string Description { get; set; }

        public RoyalManagementEndpointModuleCommandArgument(string name, bool required, string defaultValue, bool visible)
        {
            Name = name;
            Required = required;
            DefaultValue = defaultValue;
            Hidden = (visible == false);
        }

        public string GetValue(Dictionary<string, string> requestArguments)
        {
            string value;

            if (requestArguments.TryGetValue(Name, out value) == true)
            {
                return value;
            }

            return DefaultValue;
        }
    }
}
