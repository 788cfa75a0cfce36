/*
 * Checks the listing commands of ModuleManagement against a registry holding only that module,
 * which xUnit builds fresh for each test. Each test runs a command through a helper that mimics
 * the command-line parsing. It then compares the result rows, flattened to pipe-joined strings,
 * and the record count, or the exception message for bad input.
 */
using System;
using System.Data;
using System.Linq;
using RoyalCommon.Server.RoyalServer;
using RoyalServer.ManagementEndpoint.Modules;
using Xunit;

namespace RoyalServer.ManagementEndpoint.Tests
{
    public class ModuleManagementTests
    {
        private ModuleManagement _moduleManagement;

        private Module.ModuleInfo.ModuleInfo _moduleInfo = new Module.ModuleInfo.ModuleInfo();

        public ModuleManagementTests()
        {
            // The module is built before it is added, and it still appears in its own listing
            // because the registry object is shared.
            _moduleManagement = new ModuleManagement(_moduleInfo);
            _moduleInfo.AddModule(_moduleManagement);
        }

        // Runs a command of ModuleManagement as the start does, with "Name=Value" arguments.
        private ResponseBuilder Run(string commandName, params string[] arguments)
        {
            RoyalServerRequest request = new RoyalServerRequest();
            ResponseBuilder response = new ResponseBuilder();

            foreach (string argument in arguments)
            {
                // This splits on every '=' and takes the second piece, so "ModuleID= " gives a
                // single space and "CommandName=" an empty string, while any text after a second
                // '=' is dropped.
                request.RequestArguments[argument.Split('=')[0]] = argument.Split('=')[1];
            }

            _moduleManagement.GetAvailableCommands().Find(o => o.Name == commandName).HandleRequest(request, response);

            return response;
        }

        private static string[] Rows(ResponseBuilder response)
        {
            // Empty and DBNull values join as nothing, so "ModuleID||True|" is four columns, two
            // of them blank.
            return response.ResultTable.Rows.Cast<DataRow>().Select(o => String.Join("|", o.ItemArray)).ToArray();
        }

        [Fact]
        public void GetAvailableModules_ListsInstalledModules()
        {
            ResponseBuilder response = Run("GetAvailableModules");

            Assert.Equal(new[] { "ModuleManagement|Module Management" }, Rows(response));
            Assert.Equal(1, response.TotalRecords);
        }

        [Fact]
        public void GetAvailableModuleCommandNames_ListsCommandsOfModule()
        {
            ResponseBuilder response = Run("GetAvailableModuleCommandNames", "ModuleID=ModuleManagement");

            Assert.Equal(new[] { "GetAvailableModules", "GetAvailableModuleCommandNames", "GetAvailableModuleCommands" }, Rows(response));
            Assert.Equal(3, response.TotalRecords);
        }

        [Fact]
        public void GetAvailableModuleCommands_ListsArgumentsOfCommand()
        {
            ResponseBuilder response = Run("GetAvailableModuleCommands", "ModuleID=ModuleManagement", "CommandName=GetAvailableModuleCommands");

            Assert.Equal(new[] { "ModuleID||True|", "CommandName||True|" }, Rows(response));
            Assert.Equal(2, response.TotalRecords);
        }

        [Fact]
        public void GetAvailableModuleCommands_LeavesOutAndDoesNotCountHiddenArguments()
        {
            // This adds to GetAvailableModuleCommandNames with visible=false, so the argument is
            // Hidden and must be missing from both the rows and the count.
            _moduleManagement.GetAvailableCommands()[1].Arguments.Add(new Module.RoyalManagementEndpointModuleCommandArgument("Hidden", false, string.Empty, false));

            ResponseBuilder response = Run("GetAvailableModuleCommands", "ModuleID=ModuleManagement", "CommandName=GetAvailableModuleCommandNames");

            Assert.Equal(new[] { "ModuleID||True|" }, Rows(response));
            Assert.Equal(1, response.TotalRecords);
        }

        [Theory]
        [InlineData("ModuleID is required.", "GetAvailableModuleCommandNames")]
        [InlineData("ModuleID cannot be empty.", "GetAvailableModuleCommandNames", "ModuleID= ")]
        [InlineData("CommandName cannot be empty.", "GetAvailableModuleCommands", "ModuleID=ModuleManagement", "CommandName=")]
        [InlineData("The indicated module could not be found.", "GetAvailableModuleCommandNames", "ModuleID=modulemanagement")]
        [InlineData("The indicated command could not be found for the module specified.", "GetAvailableModuleCommands", "ModuleID=ModuleManagement", "CommandName=Unknown")]
        public void Commands_RejectMissingBlankOrUnknownArguments(string message, string commandName, params string[] arguments)
        {
            // ThrowsAny also accepts derived types, so both the ArgumentException and a plain
            // Exception pass, and only the message text decides the case.
            Exception exception = Assert.ThrowsAny<Exception>(() => Run(commandName, arguments));

            Assert.Equal(message, exception.Message);
        }
    }
}
