/*
 * Checks program start paths: the console help text, the embedded assembly resolver's answer for a
 * name it does not hold, and a round trip of written version info through GetLocalServiceSetups.
 */
using System;
using System.IO;
using System.Reflection;
using SyroTec.Models;
using Xunit;

namespace SyroTec.Tests
{
    public class StartTests : MachineTest
    {
        [Fact]
        public void HelpPrintsBothParameterLists()
        {
            var (exit, output) = Run("-?");

            Assert.Equal(0, exit);
            Assert.Contains("Parametere for ny installasjon", output);
            Assert.Contains("Parametere for oppgradering", output);
        }

        [Fact]
        public void AnAssemblyThatIsNotEmbeddedIsLeftToTheRuntime()
        {
            // FindAssembly is a private static method of SyroTec.Program, so it is reached by
            // reflection and invoked with a null sender.
            MethodInfo findAssembly = typeof(tools).Assembly.GetType("SyroTec.Program").GetMethod("FindAssembly", BindingFlags.NonPublic | BindingFlags.Static);

            Assert.Null(findAssembly.Invoke(null, new object[] { null, new ResolveEventArgs("SyroTec.resources, Culture=nb-NO") }));
        }

        [Fact]
        public void VersionInfoWrittenIsReadBack()
        {
            string folder = Folder("versioninfo");
            string setup = Directory.CreateDirectory(Path.Combine(folder, "22047")).FullName;
            // Written into the 22047 folder, then read back by scanning the parent folder, where
            // it is the only setup.
            InstallItem item = new InstallItem(0, "22047", "20", "2.0.47", VersionType.MelrefenService) { ServiceVersion = 2, Beta = true, LocalPath = setup };

            Assert.True(tools.WriteVersionInfo(item));
            InstallItem read = Assert.Single(tools.GetLocalServiceSetups(folder));

            Assert.Equal(item.VisibleName, read.VisibleName);
            Assert.Equal(2, read.ServiceVersion);
            Assert.True(read.Beta);
            Assert.Equal(setup, read.LocalPath);
        }
    }
}
