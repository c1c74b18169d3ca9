using System;
using System.Linq;
using CloudStairsFramework.Domain.Environments;

namespace SysEnvironment.Example {
    /// <summary>
    /// Does the host's part: loads the plug-in through its factory, builds the settings, hands them
    /// to the runtime and runs it with the command given as the first argument.
    /// </summary>
    public static class Program {
        public static void Main(string[] args) {
            IEnvironmentFactory factory = new SysFactory();
            SysRuntimeConfigBuilder runtimeSettings = (SysRuntimeConfigBuilder)factory.RuntimeConfigBuilder();
            if (args.Length > 0) {
                runtimeSettings.Command = args[0];
            }
            string templateSettings = runtimeSettings.ToXml();
            Console.WriteLine(templateSettings);
            string onPremisesSettings = factory.OnPremisesConfigBuilder().ToXml();
            Console.WriteLine("deployment item builders: " + factory.DocumentDeploymentItemConfigBuilders().Count());

            IEnvironmentRuntime runtime = factory.Runtime();
            runtime.SetSettings(templateSettings, onPremisesSettings);
            Console.WriteLine(runtime.Run(""));
        }
    }
}
