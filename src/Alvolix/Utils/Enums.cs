/*
 * Flag sets for how series are padded over gap days and which adjustment kinds are applied to the
 * data.
 */
using System.ComponentModel;

namespace Alvolix.Utils {
    [System.Flags]
    public enum DatePaddingType : long {
        Unpadded = 1L,
        PadNoVolumeDays = 2L,
        PadSuspendedDays = 4L,
        PadAllWeekDays = 8L,
        PadAllCalendarDays = 16L,
    }

    /// <summary>
    /// Each Description lists comma-separated codes tied to that adjustment; Raw is zero, meaning
    /// no adjustment bits are set.
    /// </summary>
    [System.Flags]
    public enum NgDataAdjustmentType {
        Raw = 0,
        [Description("1,3")]
        AdjSplitReverseSplit = 1,
        [Description("2")]
        AdjStockDividend_BonusIssue = 2,
        [Description("5")]
        AdjDistributionInSpecie_Spinoff = 4,
        [Description("6")]
        AdjRenounceableRightsIssue = 8,
        [Description("7")]
        AdjNonRenounceableRightsIssue = 16,
        [Description("9")]
        AdjCurrencyChange = 32,
        [Description("4,11,13")]
        AdjCapitalReturn = 64,
        [Description("14,40")]
        AdjCorporateRestructure_OtherCapitalEvents = 128,
        [Description("50,51,52")]
        AdjSpecialDividend = 256,
        [Description("55")]
        AdjLTCapitalGains = 512,
        [Description("56")]
        AdjSTCapitalGains = 1024,
        [Description("60,61")]
        AdjCashDividends = 2048,
        /// <summary>
        /// 511 combines bits 1 through 256, the first nine adjustments; 4095 adds 512, 1024 and
        /// 2048, so it sets all twelve.
        /// </summary>
        StandardPd = 511,
        StandardSws = 4095,
    }
}
