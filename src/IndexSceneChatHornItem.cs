/*
 * Shows a horn chat message with the regular chat bubble layout, then hides itself after five
 * seconds. Each data update cancels the hide timer still pending from the previous message and
 * starts a new one, so the item stays visible for five seconds after the latest message.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class IndexSceneChatHornItemVo : IndexSceneChatInfoItemVo
{

    public IndexSceneChatHornItemVo(protocol.ChatInfo chatInfo) : base(chatInfo)
    {

    }
}

public class IndexSceneChatHornItem : IndexSceneChatInfoItem
{
    Coroutine closeCoroutine;

    public IndexSceneChatHornItem() : base()
    {

    }

    protected override void initItem()
    {
        base.initItem();
    }

    public override void updateData(System.Object data)
    {
        base.updateData(data);
        this.init();
        var indexSceneChatHornItemVo = data as IndexSceneChatHornItemVo;
        if (indexSceneChatHornItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);


        // Only the latest timer may hide the item; without the stop, an earlier message's timer
        // would close a newer one early.
        if (closeCoroutine != null)
            StopCoroutine(closeCoroutine);
        closeCoroutine = StartCoroutine(delayClose());
    }

    IEnumerator delayClose()
    {
        // Unity stops coroutines when their object is deactivated, so hiding the item by another
        // path also ends this wait.
        yield return new WaitForSeconds(5);
        this.gameObject.SetActive(false);
    }



}
