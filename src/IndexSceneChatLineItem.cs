/*
 * A chat-list row that holds no data of its own. An IndexSceneChatLineItemVo makes it visible, and
 * any other data, including null, hides it.
 */
using UnityEngine;
using System;
public class IndexSceneChatLineItemVo
{
    public IndexSceneChatLineItemVo()
    {

    }
}


public class IndexSceneChatLineItem : BaseItemRender
{

    bool isInit = false;

    public IndexSceneChatLineItem() : base()
    {
    }

    private void init()
    {
        if (isInit)
            return;

        isInit = true;
    }

    private void Awake()
    {
        init();
    }

    public override void updateData(System.Object data)
    {
        base.updateData(data);

        init();

        // Only the vo's type matters; it has no fields, so a visible row draws nothing that
        // depends on data.
        var indexSceneChatLineItemVo = data as IndexSceneChatLineItemVo;
        if (indexSceneChatLineItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);



    }
}
