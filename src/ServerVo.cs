using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Table of selectable game servers keyed by index, seeded with one entry at index 0; updateServer
/// copies the entry at currentIndex into Constant.GameServerIp and GameServerPort.
/// </summary>
public class ServerVo
{
    public Dictionary<int, ServerInfoVo> index2ServerInfoVo;

    public int currentIndex = 0;

    public ServerVo()
    {
        index2ServerInfoVo = new Dictionary<int, ServerInfoVo>();
        index2ServerInfoVo.Add(0, new ServerInfoVo(0, "手游", "203.0.113.10", 6311));
    }

    public void AddServerInfoVo(int i, string name, string ip, int port)
    {
        // Dictionary.Add throws on a repeated index; reloading the list needs ClearServerInfoVo
        // first, which also removes the seeded entry.
        index2ServerInfoVo.Add(i, new ServerInfoVo(i, name, ip, port));
    }
    public void ClearServerInfoVo()
    {
        index2ServerInfoVo.Clear();
    }

    public ServerInfoVo getServerInfoVo(int index)
    {
        if (index2ServerInfoVo.ContainsKey(index))
        {
            return index2ServerInfoVo[index];
        }
        return null;
    }
    public void updateServer()
    {
        ServerInfoVo connectServer = getServerInfoVo(currentIndex);

        Constant.GameServerIp = connectServer.ip;
        Constant.GameServerPort = connectServer.port;
    }
}
