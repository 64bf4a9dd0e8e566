/*
 * Update outcome codes whose range carries meaning: negatives are failures, zero is not started,
 * small positives are progress stages, 1000 upward are successes and 2000 upward mean nothing was
 * found to download. Each member has a DescriptionAttribute display label that can be read through
 * reflection.
 */
using System.ComponentModel;

namespace Alvolix.Flags {
    public enum UpdateStateType {
        /// <summary>
        /// Failure codes run from -1000 to -1, so any value below zero is a failure of some kind.
        /// </summary>
        [Description("Aborted")]
        userAborted = -1000,
        [Description("Connection Error (Aborted)")]
        couldNotConnect_UserAborted = -950,
        [Description("Bad HW Key")]
        couldNotConnect_BadHWKey = -920,
        [Description("Network Error")]
        couldNotConnect_Network = -900,
        [Description("Login Error")]
        failedCouldNotLogin = -850,
        [Description("Server Error")]
        couldNotConnect_Server = -700,
        [Description("No Subscription")]
        failedNoSubscription = -500,
        [Description("Download Error (DB)")]
        failedUnableToDownloadDB = -400,
        [Description("Download Errpr")]
        downloadFailed = -300,
        [Description("Distribution Error")]
        distributionFailed = -200,
        [Description("Preperation Error")]
        prepareFailed = -100,
        [Description("Synchronization Error")]
        thirdPartyFailed = -1,
        /// <summary>
        /// Zero is also the default value of an unassigned field of this type.
        /// </summary>
        [Description("Not Started")]
        notStarted = 0,
        /// <summary>
        /// Progress stages are grouped by hundreds: 100s for DB download, 200 connect, 300 logon,
        /// 400s upgrades, 500s downloading, 600s distributing.
        /// </summary>
        [Description("Progress")]
        inProgress = 1,
        [Description("Started Synchronizing")]
        inProgress_StartedThirdParty = 99,
        [Description("Downloading DB")]
        inProgress_startedDownloadingDB = 100,
        [Description("Success Downloading DB")]
        inProgress_SuccessDownloadingDB = 110,
        [Description("Success Connect")]
        inProgress_ConnectSuccess = 200,
        [Description("Logged On")]
        inProgress_LoggedOn = 300,
        [Description("Upgrades Found")]
        inProgress_UpgradesFound = 400,
        [Description("No Upgrades Found")]
        inProgress_NoUpgradesFound = 401,
        [Description("Looking for Updates")]
        inProgress_LookingForDataUpdates = 490,
        [Description("Downloading")]
        inProgress_Downloading = 500,
        [Description("Downloading (DB)")]
        inProgress_DownloadingDB = 510,
        [Description("Downloading (Updates)")]
        inProgress_DownloadingDataUpdates = 511,
        [Description("Distributing")]
        inProgress_Distributing = 600,
        [Description("Distributing (file)")]
        inProgress_DistributingFile = 610,
        /// <summary>
        /// Success codes run from 1000 to 1050; the tens digit separates plain success, missing or
        /// stale DB, unprocessed NGZ files and delayed synchronization.
        /// </summary>
        [Description("Success")]
        success = 1000,
        [Description("SuccessNoUpdates")]
        successNoUpdates = 1001,
        [Description("Succesful synchronization")]
        success_ThirdParty = 1002,
        [Description("Success (DB Missing)")]
        successButSomeDBMissing = 1010,
        [Description("Success (DB Missing)")]
        successButSomeDBOutOfDate = 1011,
        [Description("Success (NGZ Missing)")]
        successButSomeNgzsNotProcessed = 1020,
        [Description("Success (Synchronization delayed by User)")]
        successThirdPartyUserDelayed = 1050,
        /// <summary>
        /// Codes from 2000 mean no file to download; 2010 and 2011 repeat the DB split of 1010 and
        /// 1011.
        /// </summary>
        [Description("No Updates Found")]
        noFileToDownload = 2000,
        [Description("No Updates Found (DB Missing)")]
        noFileToDownloadButSomeDBMissing = 2010,
        [Description("No Updates Found (DB Out of Date)")]
        noFileToDownloadButSomeDBOutOfDate = 2011,
    }
}
