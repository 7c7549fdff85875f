// Stand-in for the Unity engine (UnityEngine): Transform, a node with a parent and children, local and world
// position and rotation (no scale).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 _localPosition;
        Quaternion _localRotation = Quaternion.identity;

        public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
        public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; } }

        public Vector3 position
        {
            get { return ReferenceEquals(parentT, null) ? _localPosition : parentT.position + parentT.rotation * _localPosition; }
            set { _localPosition = ReferenceEquals(parentT, null) ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position); }
        }

        public Quaternion rotation
        {
            get { return ReferenceEquals(parentT, null) ? _localRotation : parentT.rotation * _localRotation; }
            set { _localRotation = ReferenceEquals(parentT, null) ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value); }
        }

        /// <summary>
        /// This stub has no setter for parent, whereas in Unity assigning parent acts like
        /// SetParent(value, true).
        /// </summary>
        public Transform parent { get { return parentT; } }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, parentT)) return;
            Vector3 pos = position;
            Quaternion rot = rotation;
            GameObject g = gameObject;
            bool wasLive = g.Live;
            int oldScene = g.Root.sceneHandle;
            if (!ReferenceEquals(parentT, null)) parentT.children.Remove(this);
            parentT = parent;
            if (!ReferenceEquals(parent, null)) parent.children.Add(this);
            else g.sceneHandle = oldScene;
            if (worldPositionStays) { position = pos; rotation = rot; }
            Engine.LiveChanged(g, wasLive);
        }

        // Rotates in local space by Euler angles in degrees.
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            _localRotation = _localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 dir = worldPosition - position;
            if (dir.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(dir);
        }
    }
}
