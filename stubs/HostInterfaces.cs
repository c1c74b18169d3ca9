// Stand-in for the interfaces of the host framework that loads SysEnvironment; no registry serves
// that host, so this holds only the members the plug-in uses.
using System.Collections.Generic;
using CloudStairsFramework.Domain.Configuration;

namespace CloudStairsFramework.Domain.Configuration {
    public interface IConfigurationBuilder {
        void FromXml(string configurationXml);

        string ToXml();
    }

    /// <summary>
    /// A configuration builder known to the host by its name.
    /// </summary>
    public interface INamedConfigurationBuilder : IConfigurationBuilder {
    }
}

namespace CloudStairsFramework.Domain.Environments {
    public interface IEnvironmentFactory {
        IEnvironmentRuntime Runtime();

        IConfigurationBuilder RuntimeConfigBuilder();

        IConfigurationBuilder OnPremisesConfigBuilder();

        IEnumerable<INamedConfigurationBuilder> DocumentDeploymentItemConfigBuilders();
    }

    public interface IEnvironmentRuntime {
        string Run(string inputDocument, IDictionary<string, IEnumerable<string>> deploymentConfigs = null, IDictionary<string, object> inputVariables = null, IDictionary<string, object> inputInitVariables = null);

        void SetSettings(string templateSettings, string onPremisesSettings);
    }
}
