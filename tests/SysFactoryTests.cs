/*
 * Checks the plug-in only through SysFactory and the host interfaces. Runtime settings are made by
 * setting the concrete builder's Command and taking its XML, which is then read back through
 * FromXml or passed to SetSettings before Run. The exit case runs the example host as a separate
 * process, because ending the process would also end the test runner.
 */
using System;
using System.Diagnostics;
using System.IO;
using CloudStairsFramework.Domain.Configuration;
using CloudStairsFramework.Domain.Environments;
using Xunit;

namespace SysEnvironment.Tests {
    /// <summary>
    /// Reaches the plug-in through SysFactory, as the host does.
    /// </summary>
    public class SysFactoryTests {
        /// <summary>
        /// xUnit creates a new test-class instance for each test, so every test gets its own
        /// factory.
        /// </summary>
        private readonly IEnvironmentFactory factory = new SysFactory();

        /// <summary>
        /// The cast is needed because Command is not on IConfigurationBuilder.
        /// </summary>
        private string TemplateSettings(string command) {
            SysRuntimeConfigBuilder builder = (SysRuntimeConfigBuilder)factory.RuntimeConfigBuilder();
            builder.Command = command;
            return builder.ToXml();
        }

        [Fact]
        public void RuntimeSettingsReadBackAMultiLineCommandAndKeepItOnBlankInput() {
            SysRuntimeConfigBuilder builder = (SysRuntimeConfigBuilder)factory.RuntimeConfigBuilder();
            builder.FromXml(TemplateSettings("a\r\nb"));
            Assert.Equal("a\r\nb", builder.Command);
            // Input that is only whitespace is expected to leave the previously read Command as it
            // was.
            builder.FromXml(" ");
            Assert.Equal("a\r\nb", builder.Command);
        }

        [Theory]
        [InlineData("<!DOCTYPE ConfigDTO []><ConfigDTO />")]
        [InlineData("<ConfigDTO>")]
        public void RuntimeSettingsRejectADoctypeOrMalformedXml(string xml) {
            Assert.Throws<InvalidOperationException>(() => factory.RuntimeConfigBuilder().FromXml(xml));
        }

        [Fact]
        public void OnPremisesSettingsIgnoreAnyInput() {
            IConfigurationBuilder builder = factory.OnPremisesConfigBuilder();
            builder.FromXml("<config><a>1</a></config>");
            Assert.Equal("<config />", builder.ToXml());
        }

        [Fact]
        public void RunAnswersUnknownCommandForAnyButExitHard() {
            IEnvironmentRuntime runtime = factory.Runtime();
            runtime.SetSettings(TemplateSettings("ls"), factory.OnPremisesConfigBuilder().ToXml());
            Assert.Equal("unknown command: ls", runtime.Run(""));
            // The process test passes "exitHard", so this assert expects the command match to be
            // case-sensitive. A null on-premises value and an empty template must also be
            // accepted.
            runtime.SetSettings(TemplateSettings("ExitHard"), null);
            Assert.Equal("unknown command: ExitHard", runtime.Run(""));
            runtime.SetSettings("", null);
            Assert.Equal("unknown command: ", runtime.Run(""));
        }

        [Fact]
        public void ExitHardEndsTheHostProcessWithCode3() {
            ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Example.dll"));
            start.ArgumentList.Add("exitHard");
            using (Process host = Process.Start(start)) {
                // Reading the redirected output before WaitForExit keeps the child from blocking
                // on a full pipe.
                host.StandardOutput.ReadToEnd();
                host.WaitForExit();
                Assert.Equal(3, host.ExitCode);
            }
        }

        [Fact]
        public void DeploymentItemBuildersAreAnEmptyList() {
            Assert.Empty(factory.DocumentDeploymentItemConfigBuilders());
        }
    }
}
