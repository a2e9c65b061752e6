/// <summary>
/// A full-screen module. Showing it puts its proxy on top of the module stack first, hiding the
/// module open before; see BaseUIProxy.
/// </summary>
public class ModuleBaseView : UIBaseView
{
    public override void show()
    {
        BaseUIProxy.openModule(proxy);
        base.show();
    }
}
