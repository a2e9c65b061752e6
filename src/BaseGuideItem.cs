/*
 * Base class and data for guide tip renderers: a value object carries an id plus a world position
 * and offset. The renderer places itself at that position and hides itself for data of any other
 * type.
 */
using UnityEngine;
public class BaseGuideItemVo
{
    public int id;
    public Vector3 showPosition;
    public Vector3 showOffset;

    public BaseGuideItemVo(int id, Vector3 showPosition, Vector3 showOffset)
    {
        this.id = id;
        this.showPosition = showPosition;
        this.showOffset = showOffset;
    }
}
public class BaseGuideItem : BaseItemRender
{
    bool isInit;

    /// <summary>
    /// Runs initItem at most once, whether Awake or updateData arrives first.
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
    protected virtual void initItem()
    {
    }

    void Awake()
    {
        init();
    }
    public override void updateData(object data)
    {
        base.updateData(data);

        init();

        BaseGuideItemVo guideItemVo = data as BaseGuideItemVo;
        if (guideItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);

        transform.position = guideItemVo.showPosition;
        transform.localPosition += guideItemVo.showOffset;
    }
}
