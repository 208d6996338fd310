// Stand-in for the engine's Transform: world position and rotation over a parent chain, so
// children move with their parent. No scale.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Stores a local position and rotation and composes the world values on each read through the
    /// parent chain, while setters convert world values back into the parent's space.
    /// </summary>
    public class Transform : Component
    {
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Transform parentT;
        internal List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get { return parentT == null ? localPos : parentT.position + parentT.rotation * localPos; }
            set { localPos = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position); }
        }

        public Quaternion rotation
        {
            get { return parentT == null ? localRot : parentT.rotation * localRot; }
            set { localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        public Transform parent { get { return parentT; } }
        public Transform root { get { return parentT == null ? this : parentT.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        // Every caller keeps the local position and rotation (worldPositionStays false).
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (parentT != null) parentT.children.Remove(this);
            parentT = newParent;
            if (newParent != null) newParent.children.Add(this);
            Engine.Refresh(gameObject);
        }

        public void Rotate(Vector3 eulers) { localRot = localRot * Quaternion.Euler(eulers); }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

        public void LookAt(Transform target) { LookAt(target.position); }
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 dir = worldPosition - position;
            if (dir.sqrMagnitude > 0) rotation = Quaternion.LookRotation(dir);
        }
    }
}
