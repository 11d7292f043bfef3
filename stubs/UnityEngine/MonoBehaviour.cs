// Stand-in for the Unity engine (UnityEngine.MonoBehaviour): base of the game's scripts, with coroutines, Invoke and print;
// the messages themselves (Awake, Start, Update...) are sent by the stand-in's frame loop through reflection.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Scheduler.Start(this, routine, null);

        public Coroutine StartCoroutine(string methodName)
        {
            var m = Engine.Method(GetType(), methodName);
            if (m == null || m.GetParameters().Length > 0 || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            if (!Scheduler.CanStart(this)) return null;
            return Scheduler.Start(this, (IEnumerator)m.Invoke(this, null), methodName);
        }

        // Stops only the coroutines started with StartCoroutine(methodName) on this behaviour.
        public void StopCoroutine(string methodName) => Scheduler.Stop(c => ReferenceEquals(c.owner, this) && c.method == methodName);

        public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, 0);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddInvoke(this, methodName, time, repeatRate);

        public static void print(object message) => Debug.Log(message);
    }
}
