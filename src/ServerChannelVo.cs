/*
 * Holds the account name, channel and platform payload; ChangeServerChannelVo overwrites all three
 * in place and logs the name.
 */
using UnityEngine;

public class ServerChannelVo
{
    public int channelInput;//账号输入框当前的渠道
    public string platformParams;//平台数据包
    public string userName;//玩家名

    public ServerChannelVo(string ptid, int channel, string platformParams)
    {
        channelInput = channel;
        // The ptid argument is stored as userName.
        userName = ptid;
         this.platformParams = platformParams;
    }
    public void ChangeServerChannelVo(string ptid, int channel, string platformParams)
    {
        channelInput = channel;
        userName = ptid;
        this.platformParams = platformParams;
        Debug.Log("数据录入成功" + userName);
    }
}
