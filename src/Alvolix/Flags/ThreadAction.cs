/*
 * Actions a background thread can be asked to perform.
 */
namespace Alvolix.Flags {
    public enum ThreadAction {
        Logon = 0,
        CheckForUpgrade = 1,
        DownloadNewDB = 2,
        Distribute = 3,
    }
}
