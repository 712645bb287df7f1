namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Discover listener callback.
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Raised when an advertising client is detected.
        /// </summary>
        /// <param name="discoveredEndpoint">Discovered endpoint.</param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// Called when a previously discovered endpoint is no longer visible.
        /// </summary>
        /// <param name="lostEndpointId">Lost endpoint identifier.</param>
        void OnEndpointLost(string lostEndpointId);
    }
}
