/// <summary>
/// Interface for testing Multiplayer.
/// </summary>
public interface MPUpdateListener
{
    /// <summary>
    /// Raised when the update is received.
    /// </summary>
    void UpdateReceived(string senderId, int punti, bool perso);

    /// <summary>
    /// Carries only the prontoA flag, with no sender id, unlike UpdateReceived.
    /// </summary>
    void UpdateReceivedMenu(bool prontoA);
}
