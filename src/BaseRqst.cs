/*
 * Wraps one MSG type, the current user id and an optional request body into a protocol Message and
 * hands it to NetManager for sending.
 */
using UnityEngine;
using protocol;

public class BaseRqst
{

    public static int cSeq = 0;

    protected MSG msgType;

    protected Request request;

    public BaseRqst(MSG msgType)
    {
        this.msgType = msgType;
    }

    public void send()
    {
        Message protoObject = new Message();
        protoObject.type = msgType;
        protoObject.uid = Constant.UId;
        protoObject.request = request;
        NetManager.Instance.trySendMessage(protoObject);
    }
}
