using System.IO;
using System.Reflection;

namespace Alvolix.Utils
{
    /// <summary>
    /// GlobalProcs - names that identify this program's installation.
    /// </summary>
    public static class GlobalProcs
    {
        /// <summary>
        /// File name of the running program without ".exe" (this assembly's when no entry
        /// assembly is known, e.g. under a test runner).
        /// </summary>
        public static readonly string ProcessName =
            Path.GetFileNameWithoutExtension((Assembly.GetEntryAssembly() ?? typeof(GlobalProcs).Assembly).Location);

        /// <summary>
        /// The flavor is the program's own name: each flavor ships as its own executable and keeps
        /// its settings under Software\ELVONIA\&lt;flavor&gt; and its temp files under
        /// ApplicationData\ELVONIA\&lt;flavor&gt;.
        /// </summary>
        public static string ElvoniaFlavorName
        {
            get { return ProcessName; }
        }

    }// End GlobalProcs.
}
