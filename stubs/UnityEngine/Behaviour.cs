// Stand-in for Unity's Behaviour: a component that can be enabled. Its messages (Awake, OnEnable,
// Start, Update ...) are found by reflection and called by the frame loop (Engine) while it is
// enabled on an object active in the scene.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        internal bool m_Awoken;
        internal bool m_Started;
        // OnEnable has run and OnDisable not since: it gets Update and the other per-frame messages.
        internal bool m_Running;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                {
                    return;
                }
                m_Enabled = value;
                if (value)
                {
                    if (m_Awoken && !m_Running && m_GameObject.activeInScene)
                    {
                        m_Running = true;
                        Messages.Call(this, Messages.Of(this).OnEnable);
                    }
                }
                else if (m_Running)
                {
                    m_Running = false;
                    Messages.Call(this, Messages.Of(this).OnDisable);
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return m_Running; }
        }

        // Its object became active in the scene: Awake the first time, then OnEnable if enabled.
        internal void Activate()
        {
            if (!m_Awoken)
            {
                m_Awoken = true;
                Engine.QueueStart(this);
                Messages.Call(this, Messages.Of(this).Awake);
            }
            if (m_Enabled && !m_Running && !m_Destroyed && m_GameObject.activeInScene)
            {
                m_Running = true;
                Messages.Call(this, Messages.Of(this).OnEnable);
            }
        }

        // Its object stopped being active.
        internal virtual void Deactivate()
        {
            if (m_Running)
            {
                m_Running = false;
                Messages.Call(this, Messages.Of(this).OnDisable);
            }
        }
    }
}
