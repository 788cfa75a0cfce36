// Stand-in for the request class of the shared server library, which no registry serves.
using System.Collections.Generic;

namespace RoyalCommon.Server.RoyalServer
{
    /// <summary>
    /// A request to the server: the arguments sent, by name.
    /// </summary>
    public class RoyalServerRequest
    {
        public Dictionary<string, string> RequestArguments { get; } = new Dictionary<string, string>();
    }
}
