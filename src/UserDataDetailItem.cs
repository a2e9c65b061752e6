/// <summary>
/// Player card on the profile screen; a non-UserDataDetailItemVo hides it.
/// </summary>
public class UserDataDetailItem : UserItem
{
    public override void updateData(object data)
    {
        base.updateData(data);
        init();
        UserDataDetailItemVo userDataDetailItemVo = data as UserDataDetailItemVo;
        if (userDataDetailItemVo == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
    }
}
