/*
 * Download results, log stages and file open modes; Finished is an alias sharing Success's value
 * of zero.
 */
namespace MultiThreadSegmentedDownloader {
    public enum DownloadState {
        Success = 0,
        Cancelled = 1,
        Failed = 2,
        Finished = Success,
    }

    public enum FileHandleType {
        Create = 0,
        Update = 1,
    }

    public enum LogType {
        Started = 0,
        Update = 1,
        Finished = 2,
    }
}
