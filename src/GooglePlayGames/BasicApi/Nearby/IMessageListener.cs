namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Message listener callback.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// Called when a payload is received from a remote endpoint.
        /// </summary>
        /// <param name="remoteEndpointId">Remote endpoint identifier.</param>
        /// <param name="data">Data.</param>
        /// <param name="isReliableMessage">If set to
        /// <c>true</c> is a reliable message.</param>
        void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);

        /// <summary>
        /// Called when the connection to a remote endpoint is lost.
        /// </summary>
        /// <param name="remoteEndpointId">Remote endpoint identifier.</param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
