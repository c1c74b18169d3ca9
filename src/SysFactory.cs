/*
 * Supplies the parts of the Sys environment. The runtime is a SysRuntime, runtime settings use
 * SysRuntimeConfigBuilder, and on-premises settings use the stateless DumpConfig.
 */
using System.Collections.Generic;
using CloudStairsFramework.Domain.Configuration;
using CloudStairsFramework.Domain.Environments;

namespace SysEnvironment {
    public class SysFactory : IEnvironmentFactory {
        public IEnvironmentRuntime Runtime() {
            return new SysRuntime();
        }

        public IConfigurationBuilder RuntimeConfigBuilder() {
            return new SysRuntimeConfigBuilder();
        }

        public IConfigurationBuilder OnPremisesConfigBuilder() {
            return new DumpConfig();
        }

        public IEnumerable<INamedConfigurationBuilder> DocumentDeploymentItemConfigBuilders() {
            // A new empty list is returned on each call, so there are no named deployment item
            // builders.
            return new List<INamedConfigurationBuilder>();
        }
    }
}
