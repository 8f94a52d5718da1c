/// <summary>
/// websocket 类型
/// </summary>
namespace ETModel {
    /// <summary>
    /// None is 0, so an unassigned field of this type reads None.
    /// </summary>
    public enum WebSocketType {
        None,
		HallSocket,
        GameSocket
    }
}
