using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace Alvolix.Utils
{
    /// <summary>
    /// Volid - version, disk, folder, screen and machine details for the log and the server.
    /// Windows details come from WMI; elsewhere (Mono on Linux) from Environment, System.IO and
    /// /proc or /etc files.
    /// </summary>
    public static class Volid
    {
        private static string volID;

        /// <summary>
        /// File version as "major.minor.build.revision".
        /// </summary>
        public static string VerStrLong(string fileName)
        {
            FileVersionInfo fv = FileVersionInfo.GetVersionInfo(fileName);
            return string.Format("{0}.{1}.{2}.{3}", fv.FileMajorPart, fv.FileMinorPart, fv.FileBuildPart, fv.FilePrivatePart);
        }

        /// <summary>
        /// File version as "major.minor".
        /// </summary>
        public static string VerStrShort(string fileName)
        {
            FileVersionInfo fv = FileVersionInfo.GetVersionInfo(fileName);
            return string.Format("{0}.{1}", fv.FileMajorPart, fv.FileMinorPart);
        }

        /// <summary>
        /// Name, format, type, free and total space of the drive (mount) holding path.
        /// </summary>
        public static string DiskDetails(string path)
        {
            string full = Path.GetFullPath(path);
            DriveInfo found = null;
            foreach (DriveInfo d in DriveInfo.GetDrives())
            {
                if (full.StartsWith(d.RootDirectory.FullName, StringComparison.OrdinalIgnoreCase)
                    && (found == null || d.RootDirectory.FullName.Length > found.RootDirectory.FullName.Length))
                    found = d;
            }
            if (found == null)
                return "Unknown drive for " + full;
            if (!found.IsReady)
                return found.Name + " (not ready)";
            return string.Format("{0} {1} {2} free {3:N0} MB of {4:N0} MB", found.Name, found.DriveFormat, found.DriveType,
                found.AvailableFreeSpace / (1024 * 1024), found.TotalSize / (1024 * 1024));
        }

        /// <summary>
        /// The Windows system folder; where the runtime has none, the root holding the runtime.
        /// </summary>
        public static string WinSysFolder
        {
            get
            {
                string s = Environment.SystemDirectory;
                return string.IsNullOrEmpty(s) ? Path.GetPathRoot(typeof(object).Assembly.Location) : s;
            }
        }

        public static string WinTempFolder
        {
            get { return Path.GetTempPath(); }
        }

        /// <summary>
        /// Primary screen size and colour depth, and the number of screens.
        /// </summary>
        public static string ScreenInfo
        {
            get
            {
                Screen s = Screen.PrimaryScreen;
                return string.Format("{0}x{1} {2}bit, {3} screen(s)", s.Bounds.Width, s.Bounds.Height, s.BitsPerPixel, Screen.AllScreens.Length);
            }
        }

        public static string ComputerName
        {
            get { return Environment.MachineName; }
        }

        /// <summary>
        /// Eight hex digits identifying the system volume: its serial number on Windows, else the
        /// start of /etc/machine-id, else a digest of the machine name.
        /// </summary>
        public static string GetVolID
        {
            get
            {
                if (volID == null)
                {
                    string drive = Path.GetPathRoot(WinSysFolder).TrimEnd('\\', '/');
                    string id = IsWindows ? Wmi("Win32_LogicalDisk WHERE DeviceID='" + drive + "'", "VolumeSerialNumber") : "";
                    if (id.Length == 0)
                        id = FirstLine("/etc/machine-id");
                    if (id.Length == 0)
                        id = HexDigest(Environment.MachineName);
                    volID = id.PadRight(8, '0').Substring(0, 8).ToUpperInvariant();
                }
                return volID;
            }
        }

        internal static bool IsWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        /// <summary>
        /// The first non-empty value of prop from a WMI query on "from"; "" when WMI gives none.
        /// </summary>
        internal static string Wmi(string from, string prop)
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT " + prop + " FROM " + from))
                {
                    foreach (ManagementBaseObject o in searcher.Get())
                    {
                        object v = o[prop];
                        if (v != null && v.ToString().Trim().Length > 0)
                            return v.ToString().Trim();
                    }
                }
            }
            catch (Exception)
            {
                // WMI service unavailable: the caller falls back.
            }
            return "";
        }

        internal static string FirstLine(string fileName)
        {
            if (!File.Exists(fileName))
                return "";
            using (StreamReader r = new StreamReader(fileName))
            {
                return (r.ReadLine() ?? "").Trim();
            }
        }

        internal static string HexDigest(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
            }
        }

    }// End Volid.

    /// <summary>
    /// HWKeys - reads the processor and disk identity into ElvoniaGlobals.
    /// </summary>
    public static class HWKeys
    {
        /// <summary>
        /// Fills ElvoniaGlobals.CpuInfo (processor name), CpuID (processor id), DiskKey (system
        /// volume id) and HwKey (digest of CpuID and DiskKey, 32 hex digits).
        /// </summary>
        public static void StoreHwKeyAndCpuInfo()
        {
            string cpuInfo = "", cpuID = "";
            if (Volid.IsWindows)
            {
                cpuInfo = Volid.Wmi("Win32_Processor", "Name");
                cpuID = Volid.Wmi("Win32_Processor", "ProcessorId");
            }
            if (cpuInfo.Length == 0 && File.Exists("/proc/cpuinfo"))
            {
                string vendor = "", family = "", model = "", stepping = "";
                foreach (string line in File.ReadAllLines("/proc/cpuinfo"))
                {
                    int colon = line.IndexOf(':');
                    if (colon < 0)
                    {
                        if (cpuInfo.Length > 0)
                            break; // first processor only
                        continue;
                    }
                    string name = line.Substring(0, colon).Trim(), val = line.Substring(colon + 1).Trim();
                    if (name == "model name") cpuInfo = val;
                    else if (name == "vendor_id") vendor = val;
                    else if (name == "cpu family") family = val;
                    else if (name == "model") model = val;
                    else if (name == "stepping") stepping = val;
                }
                if (vendor.Length > 0)
                    cpuID = string.Format("{0}-{1}-{2}-{3}", vendor, family, model, stepping);
            }
            if (cpuInfo.Length == 0)
                cpuInfo = Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER") ?? "";

            ElvoniaGlobals.CpuInfo = cpuInfo;
            ElvoniaGlobals.CpuID = cpuID;
            ElvoniaGlobals.DiskKey = Volid.GetVolID;
            ElvoniaGlobals.HwKey = Volid.HexDigest(cpuID + "|" + ElvoniaGlobals.DiskKey);
        }

    }// End HWKeys.
}
