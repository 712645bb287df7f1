/// <summary>
/// Interface for testing Multiplayer.
/// </summary>
public interface MPLobbyListener
{
    /// <summary>
    /// Sets the status message.
    /// </summary>
    /// <param name="message">Message.</param>
    void SetLobbyStatusMessage(string message);

    /// <summary>
    /// Hides the lobby.
    /// </summary>
    void HideLobby();
}
