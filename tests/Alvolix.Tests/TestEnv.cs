using System;
using System.IO;
using Alvolix.Utils;
using Microsoft.Win32;

namespace Alvolix.Tests
{
    /// <summary>
    /// A temporary installation as the program finds it: registry BasePath/DataPath pointing at a
    /// temp folder whose bin\ holds app.cf7, exchangeinfo.xml and the plug-in placeholders, and each time
    /// zone's offset from UTC now in minutes (tzi) from this machine's zone data. G.Cfg and G.Http are
    /// created once, as Start does.
    /// </summary>
    public static class TestEnv
    {
        public static readonly string BasePath = Path.Combine(Path.GetTempPath(), "alvolix-tests-" + Guid.NewGuid().ToString("N"));

        static TestEnv()
        {
            Directory.CreateDirectory(Path.Combine(BasePath, "bin"));
            Directory.CreateDirectory(Path.Combine(BasePath, "data", "bin"));
            string exeDir = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string f in new[] { "app.cf7", "exchangeinfo.xml" })
                File.Copy(Path.Combine(exeDir, f), Path.Combine(BasePath, "bin", f));
            foreach (string plugin in Directory.GetFiles(exeDir, "PremiumData-*.dll"))
                File.Copy(plugin, Path.Combine(BasePath, "bin", Path.GetFileName(plugin)));
            ElvoniaRegFuncs.WriteElvoniaTradApps("BasePath", BasePath);
            ElvoniaRegFuncs.WriteElvoniaTradApps("DataPath", Path.Combine(BasePath, "data"));
            using (RegistryKey tzi = Registry.CurrentUser.CreateSubKey(@"Software\ELVONIA\" + GlobalProcs.ElvoniaFlavorName + @"\tzi"))
            {
                foreach (string z in new[] { "AUS Eastern Standard Time=Australia/Sydney", "Eastern Standard Time=America/New_York", "South Africa Standard Time=Africa/Johannesburg", "Singapore Standard Time=Asia/Singapore", "W. Europe Standard Time=Europe/Berlin" })
                    tzi.SetValue(z.Split('=')[0], (int)TimeZoneInfo.FindSystemTimeZoneById(z.Split('=')[1]).GetUtcOffset(DateTime.UtcNow).TotalMinutes);
            }
            new G(null, false);
        }

        public static void Init() { }
    }
}
