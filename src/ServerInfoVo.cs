/*
 * Plain record of one server entry: its index, display name, IP address and port.
 */
using UnityEngine;

public class ServerInfoVo
{
    public int index;
    public string serverName;
    public string ip;
    public int port;

    public ServerInfoVo(int index, string serverName, string ip, int port)
    {
        this.index = index;
        this.serverName = serverName;
        this.ip = ip;
        this.port = port;
    }
}
