/*
 * Shows a chat bubble over a hero and hides it after a few timing ticks. The value object turns
 * the hero's world position into a point in the UI camera's space. The render item copies that
 * point, plus a fixed offset, to its transform on every Update. updateData makes the bubble
 * visible and resets the tick counter. The fourth Timing event after that deactivates the bubble.
 */
using UnityEngine;

public class BattleChatBaseItemVo
{
    public int index;
    public Vector3 showPosition;
    public Vector3 showOffset;
    public string uid;
    public BattleChatBaseItemVo(string uid, int index)
    {
        this.uid = uid;
        this.index = index;
        updatePosition();
    }
    public void updatePosition()
    {
        // The position is worked out again from the hero on every call, so the bubble follows a
        // moving hero.
        HeroController heroController = HeroManger.Instance.getHeroById(uid);
        Vector3 mainPos =
            Camera.main.WorldToScreenPoint(heroController.transform.position);
        // The screen point from the main camera is mapped back through the UI camera, so the
        // bubble lands over the hero on the UI layer.
        showPosition = UICamera.currentCamera.ScreenToWorldPoint(mainPos);
        // Z is zeroed so the bubble sits on the UI plane whatever depth the conversion returns.
        showPosition = new Vector3(showPosition.x, showPosition.y, 0);
        showOffset = new Vector3(0, 90, 0);
    }
}

public class BattleChatBaseItem : BaseItemRender {
    private bool isInit = false;
    private int count;
    private BattleChatBaseItemVo battleChatBaseItemVo;
    /// <summary>
    /// The isInit guard runs initItem once, whether Awake or updateData comes first.
    /// </summary>
    protected void init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        initItem();
    }

    protected virtual void initItem() {

    }

    void Awake()
    {
        init();
    }

    void Update()
    {
        if (battleChatBaseItemVo == null)
        {
            return;
        }
        battleChatBaseItemVo.updatePosition();
        updatePosition();
    }
    void OnEnable()
    {
        // The listener is tied to enable state, so a hidden bubble stops counting ticks.
        Model.eventManager.addEventListener(BaseEvent.Timing, new VelvitroEvent(onTiming));
    }
    void OnDisable()
    {
        Model.eventManager.removeEventListener(BaseEvent.Timing, new VelvitroEvent(onTiming));
    }

    private void onTiming(GameEventArgs e)
    {
        // Example: updateData sets count to 0, and the fourth tick brings it to 4 and deactivates
        // the item.
        count++;
        if (count >= 4)
        {
            gameObject.SetActive(false);
            return;
        }
    }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        battleChatBaseItemVo = data as BattleChatBaseItemVo;
        if (battleChatBaseItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        count = 0;
        updatePosition();
    }

    private void updatePosition()
    {
        // The world position is set first, then the offset is added in local units, so 90 lifts
        // the bubble above the hero.
        this.transform.position = battleChatBaseItemVo.showPosition;
        this.transform.localPosition += battleChatBaseItemVo.showOffset;
    }
}
