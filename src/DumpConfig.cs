/*
 * Serves as a configuration builder with no state; its XML is always a fixed empty config element.
 */
using CloudStairsFramework.Domain.Configuration;

namespace SysEnvironment {
    public class DumpConfig : IConfigurationBuilder {
        public void FromXml(string configurationXml) {
        }

        public string ToXml() {
            return "<config />";
        }
    }
}
