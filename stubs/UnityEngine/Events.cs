// Stand-in for the Unity engine (UnityEngine.Events): UnityAction and UnityEvent.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        internal List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        // Calls every listener in order; one that throws is logged and the rest still run.
        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                try { call(); }
                catch (System.Exception e) { Engine.Report(e); }
            }
        }
    }
}
