/*
 * Keeps three handler sets for each event-type string, indexed by priority plus one, so priority
 * may only be -1, 0 or 1; any other value throws IndexOutOfRangeException. Dispatch walks the sets
 * from index 0 up, so priority -1 handlers run before 0, and 0 before 1. Order inside one set
 * follows HashSet and is not defined. A HashSet holds an equal delegate only once, so adding the
 * same handler twice at one priority still calls it once per dispatch.
 */
using System.Collections.Generic;
using System;

public class EventDispatcher : IEventDispatcher
{
	private Dictionary<string, HashSet<VelvitroEvent>[]> targetTable = new Dictionary<string, HashSet<VelvitroEvent>[]>();

	public EventDispatcher()
	{ 
	}

	public void addEventListener(string eventType, VelvitroEvent handler, int priority = 0)
	{
		HashSet<VelvitroEvent>[] events;
        if (targetTable.ContainsKey(eventType))
        {
            events = targetTable[eventType];
        }
        else 
        {
            events = new HashSet<VelvitroEvent>[3];
            targetTable[eventType] = events;
        }
        
        if (events[priority + 1] == null) 
            events[priority + 1] = new HashSet<VelvitroEvent>();

        events[priority + 1].Add(handler);
	}

	public void removeEventListener(string eventType, VelvitroEvent handler)
	{
		HashSet<VelvitroEvent> events = null;
		if(targetTable.ContainsKey(eventType))
		{
			// Removes the handler from every priority slot; emptied sets and the type key stay in
			// place.
			for (int i = 0; i < 3; i++)
            {
                if (targetTable[eventType][i] ==  null) continue;
                events = targetTable[eventType][i];
                events.Remove(handler);
            }			
		}
		else
		{
			return;
		}
	}

	public void dispatchEvent(GameEventArgs e)
	{
		if (!targetTable.ContainsKey(e.type)) return;
	
		HashSet<VelvitroEvent>[] events = targetTable[e.type];
		for (int i = 0; i < 3; i++)
        {
            if (events[i] ==  null) continue;

            // Copying each set before calling lets handlers add or remove listeners without
            // breaking iteration. A handler removed during the pass still runs if its set was
            // already copied.
            VelvitroEvent[] _events = new VelvitroEvent[events[i].Count];
            events[i].CopyTo(_events);
            
            for (int j = 0, len = _events.Length; j < len; j++)
            {
                _events[j](e);
            }
        }
	}

	public void removeAllEvent(IEventDispatcher listener)
	{
		if (listener == null)
		{
            targetTable = new Dictionary<string, HashSet<VelvitroEvent>[]>();
            return;
		}
        
        Dictionary<string, HashSet<VelvitroEvent>[]>.Enumerator targetEnum = targetTable.GetEnumerator();
        System.Collections.ArrayList evt = new System.Collections.ArrayList();

        while (targetEnum.MoveNext())
        {
            string eventType = targetEnum.Current.Key;
            for (int i = 0; i < 3; i++)
            {
                if (targetTable[eventType][i] == null) continue;

                HashSet<VelvitroEvent>.Enumerator enumerator = targetTable[eventType][i].GetEnumerator();
                while (enumerator.MoveNext())
                {
                    VelvitroEvent handler = enumerator.Current;
                    // Pairs are stored flat, type then handler, and removed only after the walk,
                    // because changing a HashSet or Dictionary while enumerating it throws. Static
                    // handlers have a null Target and are never matched.
                    if (handler.Target == listener) { evt.Add(eventType); evt.Add(handler); }
                }
            }

        }

        System.Collections.IEnumerator iter = evt.GetEnumerator();
        while (iter.MoveNext()) 
        {
            string eventType = (string)iter.Current;
            iter.MoveNext();
            VelvitroEvent handler = iter.Current as VelvitroEvent;
            removeEventListener(eventType, handler);
        }
	}

}
