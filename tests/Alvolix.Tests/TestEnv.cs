using System;
using System.IO;

namespace Alvolix.Tests
{
    /// <summary>
    /// A temporary installation as the program finds it: registry BasePath/DataPath pointing at a
    /// temp folder whose bin\ holds app.cf7. G.Cfg and G.Http are created once, as Start does.
    /// </summary>
    public static class TestEnv
    {
        public static readonly string BasePath = Path.Combine(Path.GetTempPath(), "alvolix-tests-" + Guid.NewGuid().ToString("N"));

        static TestEnv()
        {
            Directory.CreateDirectory(Path.Combine(BasePath, "bin"));
            Directory.CreateDirectory(Path.Combine(BasePath, "data", "bin"));
            string exeDir = AppDomain.CurrentDomain.BaseDirectory;
            File.Copy(Path.Combine(exeDir, "app.cf7"), Path.Combine(BasePath, "bin", "app.cf7"));
            ElvoniaRegFuncs.WriteElvoniaTradApps("BasePath", BasePath);
            ElvoniaRegFuncs.WriteElvoniaTradApps("DataPath", Path.Combine(BasePath, "data"));
            new G(null, false);
        }

        public static void Init() { }
    }
}
