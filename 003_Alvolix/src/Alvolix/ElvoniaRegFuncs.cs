/*
 * Wraps the shared registry helpers so callers pass only a value name. Each call rebuilds the HKCU
 * path from the current flavor name at call time, so changing that name redirects later reads,
 * writes, deletes and existence checks.
 */
using Microsoft.Win32;

namespace Alvolix
{
    /// <summary>
    /// Per-user settings live under HKCU Software\ELVONIA\&lt;edition name&gt;, so each product edition
    /// keeps its own separate branch.
    /// </summary>
    public static class ElvoniaRegFuncs
    {
        /// <summary>
        /// defVal is handed to the helper unchanged, and the result comes back as object, so
        /// callers must cast it.
        /// </summary>
        public static object ReadElvoniaTradApps(string item, object defVal) {
            return Alvolix.Utils.NgRegUtils.readRegValue(
                Registry.CurrentUser, "Software\\ELVONIA\\" + Alvolix.Utils.GlobalProcs.ElvoniaFlavorName,
                item, defVal);
        }

        public static bool WriteElvoniaTradApps(string item, object value) {
            return Alvolix.Utils.NgRegUtils.writeRegValue(
                Registry.CurrentUser, "Software\\ELVONIA\\" + Alvolix.Utils.GlobalProcs.ElvoniaFlavorName,
                item, value);
        }
        /// <summary>
        /// This overload targets a subkey under the flavor branch: key "Win" with flavor name "Pro"
        /// gives Software\ELVONIA\Pro\Win.
        /// </summary>
        public static bool WriteElvoniaTradApps(string key, string item, object value) {
            return Alvolix.Utils.NgRegUtils.writeRegValue(
                Registry.CurrentUser, string.Format("Software\\ELVONIA\\{0}\\{1}", Alvolix.Utils.GlobalProcs.ElvoniaFlavorName, key),
                item, value);
        }

        public static void DeleteElvoniaTradApps(string item) {
            Alvolix.Utils.NgRegUtils.deleteRegValue(
                Registry.CurrentUser, "Software\\ELVONIA\\" + Alvolix.Utils.GlobalProcs.ElvoniaFlavorName,
                item);
        }

        public static bool ExistsElvoniaTradApps(string item) {
            return Alvolix.Utils.NgRegUtils.existsRegValue(
                Registry.CurrentUser, "Software\\ELVONIA\\" + Alvolix.Utils.GlobalProcs.ElvoniaFlavorName,
                item);
        }
    }
}
