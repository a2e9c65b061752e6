/*
 * Pairs a server's table key with its display name, read from the model when constructed.
 */
using protocol;
using UnityEngine;

public class ServerItemVo
{
    public string labServer;
    public int index;
    public ServerItemVo(int index)
    {
        this.index = index;
        ServerInfoVo serverInfoVo = Model.serverVo.getServerInfoVo(index);
        labServer = serverInfoVo.serverName;
    }
}
