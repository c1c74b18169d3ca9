/*
 * Converts the single Command setting to and from XML through the nested ConfigDTO. XmlSerializer
 * maps ConfigDTO to a ConfigDTO root element with a Command child. The internal constructor limits
 * creation to this assembly.
 */
using CloudStairsFramework.Domain.Configuration;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace SysEnvironment {
    public class SysRuntimeConfigBuilder : IConfigurationBuilder {
        internal SysRuntimeConfigBuilder() { }

        public string Command { get; set; }

        public void FromXml(string configurationXml) {
            // Blank or null input returns early and leaves Command as it was.
            if (string.IsNullOrWhiteSpace(configurationXml)) {
                return;
            }

            XmlSerializer xmlSerializer = new XmlSerializer(typeof(ConfigDTO));
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // Prohibiting DTDs and clearing the resolver makes a document with a DOCTYPE throw
            // instead of being expanded.
            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
            readerSettings.XmlResolver = null;
            using (StringReader reader = new StringReader(configurationXml)) {
                using (XmlReader xmlReader = XmlReader.Create(reader, readerSettings)) {
                    // A wrong root element makes Deserialize throw InvalidOperationException, and
                    // Command keeps its earlier value.
                    ConfigDTO config = (ConfigDTO)xmlSerializer.Deserialize(xmlReader);
                    Command = config.Command;
                }
            }
        }

        public string ToXml() {
            // A null Command writes no Command element, so reading the output back yields null
            // again.
            ConfigDTO configDTO = new ConfigDTO() { Command = Command };

            XmlSerializer xmlSerializer = new XmlSerializer(typeof(ConfigDTO));
            XmlWriterSettings xmlSettings = new XmlWriterSettings();
            // Entitize writes line breaks in Command as character references, so they come back
            // unchanged on a later read.
            xmlSettings.NewLineHandling = NewLineHandling.Entitize;
            using (StringWriter writer = new StringWriter()) {
                using (XmlWriter xmlWriter = XmlWriter.Create(writer, xmlSettings)) {
                    xmlSerializer.Serialize(xmlWriter, configDTO);
                    return writer.ToString();
                }
            }
        }

        /// <summary>
        /// XmlSerializer needs this to be public with a parameterless constructor.
        /// </summary>
        public class ConfigDTO {
            public string Command { get; set; }
        }
    }
}
