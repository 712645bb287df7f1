namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Delegate invoked when an invitation is received.
    /// </summary>
    public delegate void InvitationReceivedDelegate(GooglePlayGames.BasicApi.Multiplayer.Invitation invitation,
        bool shouldAutoAccept);
}
