namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// Match delegate used for match callbacks.
    /// </summary>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
