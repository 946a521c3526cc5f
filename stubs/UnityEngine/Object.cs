// Stand-in for part of the Unity engine: UnityEngine.Object (naming, Instantiate, Destroy, Find) and SerializeField.
using System;

namespace UnityEngine
{
    /// <summary>Marks a non-public field that Instantiate copies, as Unity's serialisation does.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public class Object
    {
        internal long id = Engine.NextId();
        internal bool destroyed;
        // Destroyed at this frame's end: a component marked so gets no Start or Update meanwhile.
        internal bool dying;
        string objectName = "";

        /// <summary>For a Component, the name of its GameObject.</summary>
        public string name
        {
            get => this is Component c && c.go is not null ? c.go.objectName : objectName;
            set { if (this is Component c && c.go is not null) c.go.objectName = value; else objectName = value; }
        }

        public override string ToString() => name + " (" + GetType().Name + ")";

        static bool Alive(Object o) => o is not null && !o.destroyed;

        /// <summary>A destroyed object compares equal to null.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aliveA = Alive(a), aliveB = Alive(b);
            if (!aliveA || !aliveB) return aliveA == aliveB;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => Alive(o);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)Engine.Instantiate(original, position, rotation, true);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            Engine.Instantiate(original, position, rotation, true);

        public static T Instantiate<T>(T original) where T : Object =>
            (T)Engine.Instantiate(original, default, default, false);

        /// <summary>Removed at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.Destroy(obj, 0f);

        /// <summary>Removed at the end of the frame in which t seconds have passed.</summary>
        public static void Destroy(Object obj, float t) => Engine.Destroy(obj, t);

        public static Object FindObjectOfType(Type type) => Engine.FindObjectOfType(type);

        public static Object[] FindObjectsOfType(Type type) => Engine.FindObjectsOfType(type);

        internal Object CloneShallow()
        {
            var copy = (Object)MemberwiseClone();
            copy.id = Engine.NextId();
            return copy;
        }
    }
}
