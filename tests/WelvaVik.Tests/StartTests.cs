/*
 * Starts the program as a new user on an empty temporary store and checks that it creates both
 * container files and the user folder, and reads the default settings.
 */
using System.IO;
using Xunit;
using static PRILARIX.WelvaVik.Context;

namespace WelvaVik.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartOnAnEmptyStoreCreatesBothContainersAndReadsTheDefaultSettings()
        {
            string dir = Store.Start("ANNA");

            Assert.True(File.Exists(Path.Combine(dir, "store", "CryptoContainerTLW")));
            Assert.True(File.Exists(Path.Combine(dir, "store", "CryptoContainerBB")));
            Assert.True(Directory.Exists(RunContext.UsrDirName));
            Assert.Equal("ANNA", RunContext.UserName);
            Assert.Equal(10, RunContext.RecLimit);
            Assert.True(RunContext.ShowWinAtStartup);
        }
    }
}
