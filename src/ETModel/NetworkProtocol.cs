namespace ETModel
{
    /// <summary>
    /// enum NetworkProtocol
    /// </summary>
    public enum NetworkProtocol
    {
        KCP,
        TCP,   
        WebSocket,
        /// <summary>
        /// WebSocketN is the network test variant.
        /// </summary>
        WebSocketN,     //Loadrunner网络测试
    }
}
