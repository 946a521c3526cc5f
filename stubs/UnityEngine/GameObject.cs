// Stand-in for part of the Unity engine: GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isPrefab;
        internal bool active = true;
        string objectTag = "Untagged";
        readonly Transform ownTransform;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            ownTransform = new Transform();
            Engine.Register(this);
            Engine.Attach(this, ownTransform, false);
        }

        public Transform transform => ownTransform;

        /// <summary>This object itself (Unity has it too; scripts call go.gameObject).</summary>
        public GameObject gameObject => this;

        public bool activeSelf => active;

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = ownTransform; t is not null; t = t.parentTransform)
                    if (!t.go.active) return false;
                return true;
            }
        }

        /// <summary>A prefab, or under one: nothing on it ever runs.</summary>
        internal bool inert
        {
            get
            {
                for (Transform t = ownTransform; t is not null; t = t.parentTransform)
                    if (t.go.isPrefab) return true;
                return false;
            }
        }

        /// <summary>Active in the hierarchy, not inert, not destroyed.</summary>
        internal bool live
        {
            get
            {
                if (destroyed) return false;
                for (Transform t = ownTransform; t is not null; t = t.parentTransform)
                    if (!t.go.active || t.go.isPrefab) return false;
                return true;
            }
        }

        public string tag
        {
            get => objectTag;
            // This stub accepts any string as a tag. Unity throws when the tag is not defined in
            // the project's tag list.
            set
            {
                if (value == objectTag) return;
                Engine.Retag(this, objectTag, value);
                objectTag = value;
            }
        }

        public void SetActive(bool value)
        {
            if (value == active) return;
            bool wasActive = activeInHierarchy;
            active = value;
            Engine.ActivationChanged(this, wasActive);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default;
        }

        /// <summary>Every component assignable to T, in the order they were added.</summary>
        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (Component c in components)
                if (c is T t) found.Add(t);
            return found.ToArray();
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Awake runs now if the object is active in the hierarchy and not a prefab, else on activation.</summary>
        public Component AddComponent(Type componentType)
        {
            var c = (Component)Activator.CreateInstance(componentType);
            Engine.Attach(this, c, true);
            return c;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.FindGameObjectsWithTag(tag);
    }
}
