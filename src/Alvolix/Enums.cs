/*
 * Shared enums for database kinds, chart defaults, menu item flags, settings tabs, worker thread
 * phases, a window message and window start state.
 */
namespace Alvolix {
    public enum DBType {
        price = 0,
        core = 1,
        custom = 2,
    }

    public enum DefaultBarStyleType {
        OHLC = 0,
        HLC = 1,
    }

    public enum DefaultChartBarLoadStateType {
        ShowByPeriod = 0,
        ShowAll = 1,
        AskUser = 2,
    }

    public enum DefaultRangeStyleType {
        Date = 0,
        Bars = 1,
    }

    /// <summary>
    /// Values match the Win32 MF_ menu flags; mfUnchecked, mfString and mfByCommand are all zero,
    /// so each means no bits set and can't be tested with a bitwise AND.
    /// </summary>
    public enum ItemFlags {
        mfUnchecked = 0,
        mfString = 0,
        mfDisabled = 2,
        mfGrayed = 1,
        mfChecked = 8,
        mfPopup = 16,
        mfBarBreak = 32,
        mfBreak = 64,
        mfByPosition = 1024,
        mfByCommand = 0,
        mfSeparator = 2048,
    }

    public enum ELVONIAFormType {
        Advanced = 0,
        Mini = 1,
    }

    /// <summary>
    /// Numbered in blocks: 0 to 6 for settings, 100 to 106 for information and market pages, and
    /// 200 to 204 for tools.
    /// </summary>
    public enum SubTab {
        SettingServerSelection = 0,
        SettingComputerUsage = 1,
        SettingUpdateType = 2,
        SettingProgramSetting = 3,
        SettingUsername = 4,
        SettingBalloon = 5,
        SettingProxyConfig = 6,
        InformationSubscription = 100,
        InformationExchanges = 101,
        InformationEditions = 102,
        InformationHolidays = 103,
        MarketStockTZ = 104,
        MarketFuturesTZ = 105,
        InformationExchangeDetail = 106,
        AmibrokerStatus = 200,
        ToolsDBPlugin = 201,
        ToolsDBExport = 202,
        ToolsContinContract = 203,
        ToolsCalculators = 204,
    }

    internal enum ThreadIsAlive {
        No = 0,
        Login = 1,
        Upgrade = 2,
        DownloadDB = 3,
        Distribute = 4,
        ThirdParty = 5,
        Logoff = 6,
    }

    public enum WindowMessages {
        /// <summary>
        /// 274 is the Win32 WM_SYSCOMMAND message number, 0x112.
        /// </summary>
        wmSysCommand = 274,
    }

    public enum WindowStartStateType {
        NoneSpecified = 0,
        Maximised = 1,
        Minimised = 2,
        ObeyUserSetting = 3,
    }
}
