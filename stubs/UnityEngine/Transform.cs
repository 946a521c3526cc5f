// Stand-in for part of the Unity engine: Transform (2D-ish: world position is the sum of local positions).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        /// <summary>Setting keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                if (ReferenceEquals(value, parentTransform)) return;
                Vector3 world = position;
                bool wasActive = go.activeInHierarchy;
                SetParentRaw(value);
                localPosition = world - (value is null ? Vector3.zero : value.position);
                Engine.ActivationChanged(go, wasActive);
            }
        }

        internal void SetParentRaw(Transform value)
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>World position: the parents' localPositions plus this one (no rotation or scale).</summary>
        public Vector3 position
        {
            get
            {
                Vector3 p = localPosition;
                for (Transform t = parentTransform; t is not null; t = t.parentTransform) p += t.localPosition;
                return p;
            }
            set => localPosition = value - (parentTransform is null ? Vector3.zero : parentTransform.position);
        }

        /// <summary>
        /// This stub adds the translation straight to localPosition. Unity's default Space.Self
        /// moves along the object's own rotated axes.
        /// </summary>
        public void Translate(Vector3 translation) { localPosition += translation; }
    }
}
