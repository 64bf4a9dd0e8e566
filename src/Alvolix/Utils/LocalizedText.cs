namespace Alvolix.Utils
{
    /// <summary>
    /// LocalizedText - user-visible status lines of the update run.
    /// </summary>
    public static class LocalizedText
    {
        public const string DownloadingUpdateData = "Downloading update data...";
        /// <summary>The attempt number is appended by the caller.</summary>
        public const string ErrorDownloadingUpdateData = "Error downloading update data, attempt ";
        public const string ErrorFetchingUpdateFiles = "Error fetching the update files";
        public const string FilesRetrieved = "Update files retrieved";
        public const string NoNewUpdatesToProcess = "No new updates to process";
        public const string PerformingDistribution = "Distributing the updates...";

    }// End LocalizedText.
}
