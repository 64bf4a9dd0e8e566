namespace Alvolix {
    /// <summary>
    /// Sent as the first argument of NgCallbackHandler. Values run from 0 to 50 with no gaps, so
    /// new flags should be appended to keep existing numbers unchanged.
    /// </summary>
    public enum CallbackFlag {
        WriteToLog = 0,
        Success = 1,
        SuccessConnect = 2,
        SuccessConnectUpgradeNONE = 3,
        SuccessConnectUpgradeFOUNDOK = 4,
        SuccessDownload = 5,
        SuccessDistribution = 6,
        SuccessDistributionNoUpdates = 7,
        SuccessPartialDistribution = 8,
        SuccessThirdPartyUserDelayed = 9,
        SuccessCompact = 10,
        SuccessLogon = 11,
        FailBadUserNamePassword = 12,
        FailConnect = 13,
        FailDownload = 14,
        FailDownloadNoNewFiles = 15,
        FailUpgrade = 16,
        FailUnknown = 17,
        FailNoNetwork = 18,
        FailConnectUserCancelled = 19,
        FailNoSubscription = 20,
        WebException = 21,
        ValidUpdates = 22,
        /// <summary>
        /// The EXCEPTION variants pair with the plain failures above and report a failure raised as
        /// an exception separately.
        /// </summary>
        FailConnectEXCEPTION = 23,
        FailDownloadEXCEPTION = 24,
        FailUpdateEXCEPTION = 25,
        FailLoginEXCEPTION = 26,
        FailDistributionEXCEPTION = 27,
        UserAborted = 28,
        UpdateInformationMessage = 29,
        SuccessDownloadNewDbWithDistrib = 30,
        SuccessDownloadNewDbWithNoDistrib = 31,
        StartedDownloadNewDB = 32,
        FailedDownloadNewDBEXCEPTION = 33,
        DownloadNewDBFileName = 34,
        DownloadFileName = 35,
        DistributeFileName = 36,
        DistributeIgnore = 37,
        FailedDownloadNewDB = 38,
        SystemMessage = 39,
        WarningMessage = 40,
        DownloadDataUpdateStarted = 41,
        FailBadHWKey = 42,
        EnableTieOverallPBToSubPB = 43,
        DisableTieOverallPBToSubPB = 44,
        AgentIDHasChanged = 45,
        SetProgressBarLabel = 46,
        PopupWarningMessageBaloon = 47,
        StartedThirdPartySync = 48,
        SuccessThirdPartySync = 49,
        FailThirdPartyEXCEPTION = 50,
    }
}
