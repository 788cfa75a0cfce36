/*
 * Runs one management command from the command line: it builds the module registry, picks the
 * module by the first argument and the command by the second, turns the remaining Name=Value
 * arguments into a request, then prints the result table as tab-separated text with a record
 * count. Any exception on the way, including one thrown by the command, becomes a message on
 * standard error and exit code 1.
 */
using System;
using System.Data;
using System.Linq;
using RoyalCommon.Server.RoyalServer;

namespace RoyalServer.ManagementEndpoint
{
    /// <summary>
    /// Starts the management endpoint with its modules installed and answers one request given on
    /// the command line.
    /// </summary>
    internal static class Program
    {
        private const string _usage = "Usage: ModuleId CommandName [ArgumentName=Value ...]";

        internal static int Main(string[] args)
        {
            try
            {
                if (args.Length < 2)
                {
                    throw new ArgumentException(_usage);
                }

                Module.ModuleInfo.ModuleInfo moduleInfo = new Module.ModuleInfo.ModuleInfo();

                // The module gets the registry it is then added to, and the tests show its listing
                // includes it.
                moduleInfo.AddModule(new Modules.ModuleManagement(moduleInfo));

                // The == comparison is ordinal and case-sensitive, so "modulemanagement" is not
                // found; if two modules shared an id, the first added would win.
                Module.IRoyalManagementEndpointModule module = moduleInfo.GetAvailableModules().FirstOrDefault(o => o.ModuleId == args[0]);

                if (module == null)
                {
                    throw new Exception("The indicated module could not be found.");
                }

                Module.IRoyalManagementEndpointModuleCommand command = module.GetAvailableCommands().Find(o => o.Name == args[1]);

                if (command == null)
                {
                    throw new Exception("The indicated command could not be found for the module specified.");
                }

                RoyalServerRequest request = new RoyalServerRequest();

                foreach (string argument in args.Skip(2))
                {
                    int separator = argument.IndexOf('=');

                    // An index of 0 means an empty name and -1 means no '='; both are rejected.
                    // Only the first '=' splits, so "A=b=c" gives A the value "b=c", and a
                    // repeated name keeps its last value.
                    if (separator < 1)
                    {
                        throw new ArgumentException(_usage);
                    }

                    request.RequestArguments[argument.Substring(0, separator)] = argument.Substring(separator + 1);
                }

                ResponseBuilder response = new ResponseBuilder();

                command.HandleRequest(request, response);

                Console.WriteLine(String.Join("\t", response.ResultTable.Columns.Cast<DataColumn>().Select(o => o.ColumnName)));

                foreach (DataRow row in response.ResultTable.Rows)
                {
                    Console.WriteLine(String.Join("\t", row.ItemArray));
                }

                Console.WriteLine(String.Format("Total records: {0}", response.TotalRecords));

                return 0;
            }
            catch (Exception exception)
            {
                Console.Error.WriteLine(exception.Message);

                return 1;
            }
        }
    }
}
