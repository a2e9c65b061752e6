/*
 * A UserItem that, after the base update, stays visible only for a MyUserItemVo and hides for any
 * other data.
 */
using protocol;

public class MyUserItem : UserItem
{
    public MyUserItem() { }

    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        MyUserItemVo myUserItemVo = data as MyUserItemVo;
        if (myUserItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
    }
}
