using Microsoft.Win32;

namespace Alvolix.Utils
{
    /// <summary>
    /// NgRegUtils - registry values under a root key and a subkey path.
    /// </summary>
    public static class NgRegUtils
    {
        /// <summary>
        /// The value, or defVal when the subkey or the value is missing.
        /// </summary>
        public static object readRegValue(RegistryKey root, string subKey, string name, object defVal)
        {
            using (RegistryKey key = root.OpenSubKey(subKey, false))
            {
                return key == null ? defVal : key.GetValue(storedName(key, name), defVal);
            }
        }

        /// <summary>
        /// Creates the subkey if needed. A key that cannot be created gives false; a refused
        /// write (e.g. HKLM without rights) throws, so callers can fall back to another hive.
        /// </summary>
        public static bool writeRegValue(RegistryKey root, string subKey, string name, object value)
        {
            using (RegistryKey key = root.CreateSubKey(subKey))
            {
                if (key == null)
                    return false;
                key.SetValue(storedName(key, name), value);
                return true;
            }
        }

        public static void deleteRegValue(RegistryKey root, string subKey, string name)
        {
            using (RegistryKey key = root.OpenSubKey(subKey, true))
            {
                if (key != null)
                    key.DeleteValue(storedName(key, name), false);
            }
        }

        public static bool existsRegValue(RegistryKey root, string subKey, string name)
        {
            using (RegistryKey key = root.OpenSubKey(subKey, false))
            {
                return key != null && key.GetValue(storedName(key, name)) != null;
            }
        }

        /// <summary>
        /// Value names are not case-sensitive (the program writes "UserName" and reads
        /// "Username"): the name of the stored value that matches, else name. Windows does this
        /// itself; Mono's registry does not.
        /// </summary>
        private static string storedName(RegistryKey key, string name)
        {
            foreach (string n in key.GetValueNames())
            {
                if (string.Equals(n, name, System.StringComparison.OrdinalIgnoreCase))
                    return n;
            }
            return name;
        }

        /// <summary>
        /// Opens subKey in the 32-bit view of root's hive (Wow6432Node on 64-bit Windows); null if
        /// missing. The caller closes the key.
        /// </summary>
        public static RegistryKey Open32BitSubKey(RegistryKey root, string subKey, bool writable)
        {
            return openInView(root, subKey, writable, RegistryView.Registry32);
        }

        public static RegistryKey Open64BitSubKey(RegistryKey root, string subKey, bool writable)
        {
            return openInView(root, subKey, writable, RegistryView.Registry64);
        }

        private static RegistryKey openInView(RegistryKey root, string subKey, bool writable, RegistryView view)
        {
            RegistryHive hive;
            switch (root.Name.ToUpperInvariant())
            {
                case "HKEY_LOCAL_MACHINE": hive = RegistryHive.LocalMachine; break;
                case "HKEY_CLASSES_ROOT": hive = RegistryHive.ClassesRoot; break;
                case "HKEY_USERS": hive = RegistryHive.Users; break;
                case "HKEY_CURRENT_CONFIG": hive = RegistryHive.CurrentConfig; break;
                case "HKEY_CURRENT_USER": hive = RegistryHive.CurrentUser; break;
                default: return root.OpenSubKey(subKey, writable);
            }
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(hive, view))
            {
                return baseKey.OpenSubKey(subKey, writable);
            }
        }

    }// End NgRegUtils.
}
