using System;
using System.Threading;
using Alvolix;
using Alvolix.Utils;

namespace Alvolix.Distribution
{
    /// <summary>
    /// The last step of an update run (MainProcess.startLogoffThread): tells the server the run is
    /// over and, once the errors counted reach the level the server set at log-on, sends the log.
    /// </summary>
    public class LogoffClass
    {
        public void LogoffAndSendErrorLogs()
        {
            try
            {
                string details = string.Format("username={0}&hwkey={1}&machid={2}&agentid={3}&errors={4}&lasterror={5}",
                    NgUtils.UrlEncode(G.Cfg.UserName), NgUtils.UrlEncode(ElvoniaGlobals.HwKey), G.Cfg.MachID, G.Cfg.AgentID,
                    G.Cfg.Errors, NgUtils.UrlEncode(G.Cfg.LastErrorReason));
                string reply = "userdetails=" + NgUtils.UrlEncode(new Crypto("CRYPTO_KEY_PLACEHOLDER").Encrypt(details));
                if (!G.Http.PostDataUsingCascading("elvonia.logoff.php", G.Http.ServerUrls, ref reply))
                    G.Cfg.AddLogLine("Logoff: no server reached");

                if (G.Cfg.Errors > 0 && G.Cfg.Errors >= G.Cfg.ErrorLevel)
                {
                    new SendLog("ELVONIA: " + G.Cfg.UserName + "; " + G.Cfg.LastErrorReason);
                    G.Cfg.Errors = 0;
                    G.Cfg.LastErrorReason = "";
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception e)
            {
                G.Cfg.AddLogLine("Exception while logging off: " + e.Message);
            }
        }

        /// <summary>
        /// Nothing is held between runs; MainProcess calls this before it starts the next log-off.
        /// </summary>
        public void Close()
        {
        }
    }
}
