/*
 * Caches the display name of the server at an index, which must exist in Model.serverVo.
 */
using protocol;
using UnityEngine;

public class ServerItemVo
{
    public string labServer;
    public ServerItemVo(int index)
    {
        ServerInfoVo serverInfoVo = Model.serverVo.getServerInfoVo(index);
        labServer = serverInfoVo.serverName;
    }
}
