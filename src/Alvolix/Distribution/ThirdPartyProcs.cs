/*
 * Runs one pass that pushes updates to related trading databases, of which only AmiBroker is
 * handled. It announces a start through the configuration callback, refreshes plugin installations
 * when an AmiBroker database is present, runs its processing, and maps the returned state to log
 * lines and two flags. Those flags then pick a single fail, success or nothing-to-do callback.
 * Only a pass that does not fail records the last sync time.
 */
using System;

namespace Alvolix.Distribution
{
    public enum ThirdPartyDB
    {
        AmiBroker = 0,
        MetaStock = 1,
        Text      = 2
    }

    public class ThirdPartyProcs
    {

        /// <summary>
        /// Static, so every instance shares it; it is set only when the pass catches a thread
        /// abort, and nothing here clears it.
        /// </summary>
        public static bool UserAbort;

        public void ProcessThirdParty()
        {

            // Only the failure branches clear bIsOK. With no AmiBroker database present, both
            // flags keep their starting values and the pass reports nothing to do.
            bool bIsOK = true;
            bool bUpdatesDistributed = false;

            Alvolix.G.Cfg.NgCallbackProc(Alvolix.CallbackFlag.pdDistributeTPStart, 0, 1, "Started related database synchronization", true);

            try
            {

                AmiBroker.GetABState getABState;

                AmiBroker ab = new AmiBroker();

                // AMIBROKER =========================================================

                if (ab.AmiBrokerPresent)
                {

                    Alvolix.G.Cfg.NgCallbackProc(Alvolix.CallbackFlag.pdLogLine, 0, 1, "AmiBroker database found", true);

                    // The upgrade flag is cleared before the Startup search, so that search runs
                    // once per upgrade; later passes use the Intermittant search.
                    if (Alvolix.G.Cfg.HasUpgradedAmibroker)
                    {

                        Alvolix.G.Cfg.HasUpgradedAmibroker = false;
                        AmiBrokerTools.UpdatePluginInstallations(AmiBrokerTools.SearchType.Startup);

                    }
                    else
                    {

                        AmiBrokerTools.UpdatePluginInstallations(AmiBrokerTools.SearchType.Intermittant);

                    }

                    // Failed and UserForcedDelay mark the run as failed. NoUpdates still stamps
                    // the AmiBroker sync time but leaves bUpdatesDistributed false.
                    getABState = ab.Process();

                    if (getABState == AmiBroker.GetABState.Failed)
                    {

                        Alvolix.G.Cfg.NgCallbackProc(Alvolix.CallbackFlag.pdLogLine, 0, 1, "AmiBroker failed to distribute correctly", true);
                        bIsOK = false;

                    }
                    else if (getABState == AmiBroker.GetABState.NoUpdates)
                    {

                        Alvolix.G.Cfg.NgCallbackProc(Alvolix.CallbackFlag.pdLogLine, 0, 1, "No updates found for AmiBroker", true);
                        Alvolix.ElvoniaRegFuncs.WriteElvoniaTradApps("ThirdPartSync", "AmiBroker", DateTime.Now);

                    }
                    else if (getABState == AmiBroker.GetABState.UserForcedDelay)
                    {

                        Alvolix.G.Cfg.NgCallbackProc(Alvolix.CallbackFlag.pdLogLine, 0, 1, "AmiBroker sync not completed due to AmiBroker already running", true);
                        bIsOK = false;

                    }
                    else
                    {

                        Alvolix.ElvoniaRegFuncs.WriteElvoniaTradApps("ThirdPartSync", "AmiBroker", DateTime.Now);
                        bUpdatesDistributed = true;

                    }

                }

            }
            catch (System.Threading.ThreadAbortException)
            {

                UserAbort = true;

            }
            catch (Exception ex)
            {

                // Any other exception is logged with its message and marks the run as failed.
                Alvolix.G.Cfg.AddLogLine("Exception updating AmiBroker Party DBs");
                Alvolix.G.Cfg.AddLogLine(ex.Message);
                bIsOK = false;

            }

            
            // RESOLUTION AND RETURN CODES -----------


            if (!bIsOK)
            {
                
                Alvolix.G.Cfg.NgCallbackProc(Alvolix.CallbackFlag.pdDistributeTPFail, 0, 1, "There were failures distributing to related databases", true);
                // Returning here skips the LastSync write, so a failed pass keeps the previous
                // last-sync time.
                return;

            }

            // A run that distributed updates reports success; any other run reports nothing to do.
            if (bUpdatesDistributed)
            {

                Alvolix.G.Cfg.NgCallbackProc(Alvolix.CallbackFlag.pdDistributeTPOK, 0, 1, "Related database distribution was succesful", true);

            }
            else
            {

                Alvolix.G.Cfg.NgCallbackProc(Alvolix.CallbackFlag.pdDistributeTPNothing, 0, 1, "No updates found for related databases", true);

            }
            
            // Written after both the success and the nothing-to-do outcomes.
            Alvolix.ElvoniaRegFuncs.WriteElvoniaTradApps("LastSync", DateTime.Now);

        }



    }
}
