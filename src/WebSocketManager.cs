using UnityEngine;

/// <summary>
/// Main adds this component to its object at start. The game's traffic runs over SocketClient and
/// KcpClient, and nothing in this build calls on the WebSocket path, so the component holds
/// nothing.
/// </summary>
public class WebSocketManager : MonoBehaviour
{
}
