using Xunit;

namespace Alvolix.Tests
{
    public class ConfigTests
    {
        // At start the program unpacks app.cfg from the password-protected app.cf7 and takes its
        // agents and server URLs from it.
        [Fact]
        public void ConfigIsReadFromTheProtectedAppCf7()
        {
            TestEnv.Init();
            Assert.Equal("Alvolix", G.Cfg.Agent.elvoniaProductName);
            Assert.Equal("http://127.0.0.1:8765/datafeed/", (string)ElvoniaRegFuncs.ReadElvoniaTradApps("url.01", ""));
        }
    }
}
