/*
 * Runs one command chosen by template settings. SetSettings parses the template XML into a
 * SysRuntimeConfigBuilder, and Run reads its Command, so SetSettings must be called before Run.
 */
using System;
using System.Collections.Generic;
using CloudStairsFramework.Domain.Environments;

namespace SysEnvironment {
    public class SysRuntime : IEnvironmentRuntime {
        private SysRuntimeConfigBuilder templateSettings;

        public string Run(string inputDocument, IDictionary<string, IEnumerable<string>> deploymentConfigs = null, IDictionary<string, object> inputVariables = null, IDictionary<string, object> inputInitVariables = null) {
            // The exact, case-sensitive value "exitHard" ends the whole process with exit code 3.
            if ("exitHard".Equals(templateSettings.Command)) {
                Environment.Exit(3);
                return "ok";
            }
            // A null Command gives just "unknown command: ", because concatenating null adds
            // nothing.
            return "unknown command: " + templateSettings.Command;
        }

        public void SetSettings(string templateSettings, string onPremisesSettings) {
            // A fresh builder replaces earlier settings, so blank XML leaves Command null rather
            // than keeping an older value.
            this.templateSettings = new SysRuntimeConfigBuilder();
            if (!String.IsNullOrWhiteSpace(templateSettings)) {
                this.templateSettings.FromXml(templateSettings);
            }
        }
    }
}
