/*
 * Enums for an exchange's open or closed state and an update log source.
 */
namespace Alvolix.Classes {
    public enum ExchangeState {
        Unknown = 0,
        Closed = 1,
        Open = 2,
    }

    public enum UpdateLogType {
        alvolix = 0,
        client = 1,
    }
}
