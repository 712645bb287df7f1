namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Source to read data from.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Read from the cache, falling back to the network.
        /// </summary>
        ReadCacheOrNetwork = 0,

        /// <summary>
        /// Read from the network only.
        /// </summary>
        ReadNetworkOnly = 1
    }
}
