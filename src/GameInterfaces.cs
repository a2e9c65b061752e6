/// <summary>
/// Declares the event delegates and small contracts for filling an object from a ByteArray, running
/// a command, prioritized event dispatch and four-phase physics contact callbacks.
/// </summary>
public delegate void VelvitroDynamicHandel(params object[] values);

/// <summary>
/// Invoking a VelvitroEvent with no argument passes null for e, so every handler must accept null.
/// </summary>
public delegate void VelvitroEvent(GameEventArgs e = null);

public delegate void VelvitroHandel();

public interface IByteVo
{
    void fromData(ByteArray bytes);
}

public interface ICommand
{
    void execute();
}

public interface IEventDispatcher
{
    void addEventListener(string eventType, VelvitroEvent handler, int priority = 0);

    void removeEventListener(string eventType, VelvitroEvent handler);

    void dispatchEvent(GameEventArgs e);

    void removeAllEvent(IEventDispatcher listener);
}

public interface IPhysicsEvent
{
    void onContactBegin(ConcactInfo info);

    void onContactPre(ConcactInfo info);

    void onContactPost(ConcactInfo info);

    void onContactEnd(ConcactInfo info);
}
