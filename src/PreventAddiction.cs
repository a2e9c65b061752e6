/*
 * Tracks online time while the user is logged in and not offline. A one-second accumulator
 * increments Model.onlineDuration and raises OnlineDurationUpdate. A six-second accumulator asks
 * the server for its count, and the reply overwrites the local value. Accounts not marked adult
 * get rest reminders at set durations.
 */
using UnityEngine;
using System;
using protocol;

public class PreventAddiction : MonoBehaviour
{
    private float currentTime = 0;
    private float currentOnlineTime = 0;
    private float time = 1;       //1秒
    private float onlineTime = 6; //6秒


    // Update is called once per frame
    void Update()
    {
        if (Model.userLogined && !Model.isOffline)
        {
            updateOnlineDuration();
        }
    }

    void Start()
    {
        MsgManager.Instance.addEventListener(MSG.Login, onLogin);
        MsgManager.Instance.addEventListener(MSG.ChenMiOffline, onChenMiOffline);
        MsgManager.Instance.addEventListener(MSG.OnlineDuration, onOnlineDuration);
    }

    void onLogin(GameEventArgs e)
    {
        // Restarts the count at zero and runs one step at once.
        Model.onlineDuration = 0;
        updateOnlineDuration();
    }

    void onChenMiOffline(GameEventArgs e)
    {
        // On a server-forced logout, Main.offline sets isOffline, which stops Update from
        // counting.
        View.main.offline(BaseData.ErrorBaseMap[228].Text);
    }

    void onOnlineDuration(GameEventArgs e)
    {
        OnlineDurationResponse rsp = (e.data as Message).response.onlineDurationResponse;
        Model.onlineDuration = rsp.onlineDuration;
    }

    /// <summary>
    /// The frame that reaches a limit resets its accumulator without adding deltaTime. At 60 fps,
    /// one second of counting therefore takes about 61 frames.
    /// </summary>
    void updateOnlineDuration()
    {
        if (currentOnlineTime >= onlineTime)
        {
            new BaseRqst(MSG.OnlineDuration).send();
            currentOnlineTime = 0;
        }
        else
        {
            currentOnlineTime += UnityEngine.Time.deltaTime;
        }
        if (currentTime >= time)
        {
            currentTime = 0;
            Model.onlineDuration++;
            if (Model.cm != (int)CmEnum.ADULT)
            {
                // These are equality checks, so each reminder fires only on the exact second:
                // 3600, 7200 or 10500.
                if (Model.onlineDuration == (int)new TimeSpan(1, 0, 0).TotalSeconds)
                {
                    Proxy.errorcodeTipProxy.show("你累计在线时间已满1小时， 请您注意休息，做适当身体运动。", null, null);
                }
                else if (Model.onlineDuration == (int)new TimeSpan(2, 0, 0).TotalSeconds)
                {
                    Proxy.errorcodeTipProxy.show("你累计在线时间已满2小时， 请您注意休息，做适当身体运动。", null, null);
                }
                else if (Model.onlineDuration == (int)new TimeSpan(2, 55, 0).TotalSeconds)
                {
                    Proxy.errorcodeTipProxy.show("你累计在线时间已满2小时55分， 即将进入不健康游戏时间，请您注意休息，做适当身体运动。", null, null);
                }
            }
            GameEventArgs args = new GameEventArgs(BaseEvent.OnlineDurationUpdate, null);
            Model.eventManager.dispatchEvent(args);
        }
        else
        {
            currentTime += UnityEngine.Time.deltaTime;
        }
    }
}
