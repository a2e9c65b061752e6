/*
 * Static registry of red tips keyed by notice key. initSet creates a CommonRedTip for each of
 * eight keys, and init then lets each registered tip subscribe to its update messages. setView
 * attaches a UI object to a key's tip and ignores keys that were never registered.
 */
using UnityEngine;
using protocol;
using System.Collections.Generic;

public class RedTipManager
{
    public static Dictionary<NOTICE_KEY, BaseRedTip> allRedTips = new Dictionary<NOTICE_KEY, BaseRedTip>();

    public RedTipManager()
    {

    }

    public static void initSet()
    {
        // Registration uses the dictionary indexer, so a repeated initSet replaces earlier tips
        // instead of throwing on duplicate keys.
        new CommonRedTip().initSet(NOTICE_KEY.MAIL);
        new CommonRedTip().initSet(NOTICE_KEY.ACHIEVEMENT);
        new CommonRedTip().initSet(NOTICE_KEY.TASK_DAILY);
        new CommonRedTip().initSet(NOTICE_KEY.SIGN);
        new CommonRedTip().initSet(NOTICE_KEY.FRIEND_APPLY);
        new CommonRedTip().initSet(NOTICE_KEY.VIP);
        new CommonRedTip().initSet(NOTICE_KEY.WE_AWARD);
        new CommonRedTip().initSet(NOTICE_KEY.ACTION);
    }

    public static void init()
    {
        foreach (var item in allRedTips.Values)
        {
            item.init();
        }
    }

    public static void setView(NOTICE_KEY noticeKey, GameObject view)
    {
        if (allRedTips.ContainsKey(noticeKey))
        {
            allRedTips[noticeKey].view = view;
        }
    }
}
