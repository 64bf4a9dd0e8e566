namespace Distribution {
    /// <summary>
    /// Explicit values keep stored numbers stable if members are reordered.
    /// </summary>
    public enum GetNGZState {
        NoNewFiles = 0,
        FilesFound = 1,
        NoSubscription = 2,
        PartialDownload = 3,
    }

    public enum ThirdPartyDB {
        AmiBroker = 0,
        MetaStock = 1,
        Text = 2,
    }
}
