/*
 * Possible results of a GetNGZ step, from no new files to failure.
 */
namespace Alvolix.Distribution {
    public enum GetNGZState {
        NoNewFiles = 0,
        FilesFound = 1,
        NoSubscription = 2,
        PartialDownload = 3,
        FailExists = 4,
    }
}
