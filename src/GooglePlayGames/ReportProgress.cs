namespace GooglePlayGames
{
    /// <summary>
    /// Internal method for reporting achievement progress.
    /// </summary>
    internal delegate void ReportProgress(string id, double progress,
        System.Action<bool> callback);
}
