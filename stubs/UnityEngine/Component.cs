// Stand-in for part of the Unity engine: Component, Behaviour, MonoBehaviour, Coroutine and WaitForSeconds.
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, started;

        public GameObject gameObject => go;
        public Transform transform => go?.transform;

        public string tag
        {
            get => go.tag;
            set => go.tag = value;
        }

        public T GetComponent<T>() => go.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, 0f, false);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.AddInvoke(this, methodName, time, repeatRate, true);

        public void CancelInvoke(string methodName) => Engine.CancelInvoke(this, methodName);

        public void CancelInvoke() => Engine.CancelInvoke(this, null);

        /// <summary>Runs the routine up to its first yield now. Null (and an error) if the object is inactive.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);

        public Coroutine StartCoroutine(string methodName) => Engine.StartCoroutine(this, methodName);

        /// <summary>Stops only the coroutines started with StartCoroutine(methodName).</summary>
        public void StopCoroutine(string methodName) => Engine.StopCoroutines(this, methodName);

    }

    /// <summary>A running (or finished) coroutine.</summary>
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string name;
        internal bool finished;
        internal int resumeFrame;      // resumes no earlier than this frame
        internal long resumeAtMs;      // and no earlier than this time
        internal Coroutine waitingFor; // and not before this one has finished
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
