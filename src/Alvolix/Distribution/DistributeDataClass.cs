using System.Xml;

namespace Alvolix.Distribution
{
    /// <summary>
    /// The distribution step of an update run (MainProcess.startDistribThread); taipanNgzDistrib04
    /// does the work while it is constructed.
    /// </summary>
    public class DistributeDataClass
    {
        /// <summary>
        /// The server's reply to the last log-on (LogonClass), null when it failed;
        /// taipanNgzDistrib04 reads /auth/info/validupdatedbs from it.
        /// </summary>
        public static XmlDocument authData;

        private taipanNgzDistrib04 distrib;

        public void DistributeNgzFiles()
        {
            distrib = new taipanNgzDistrib04();
            Close();
        }

        /// <summary>
        /// Closes the databases the distribution opened.
        /// </summary>
        public void Close()
        {
            taipanNgzDistrib04 d = distrib;
            distrib = null;
            if (d != null)
                d.Close();
        }
    }
}
