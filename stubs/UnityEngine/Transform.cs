// Stand-in for the Unity engine: the 2D transform (parent and children, position, z rotation, scale).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        float angle;
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Transform parent { get; private set; }
        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>Keeps the world position and angle, as Unity does.</summary>
        public void SetParent(Transform p)
        {
            // Only the world position and z angle are kept. Unity's SetParent also changes
            // localScale so the world scale stays the same, which this stub never does.
            Vector3 pos = position, euler = eulerAngles;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            position = pos;
            eulerAngles = euler;
        }

        float worldAngle => (parent?.worldAngle ?? 0) + angle;
        internal Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        public Vector3 localEulerAngles
        {
            get => new Vector3(0, 0, Normal(angle));
            set => angle = value.z;
        }

        public Vector3 eulerAngles
        {
            get => new Vector3(0, 0, Normal(worldAngle));
            set => angle = value.z - (parent?.worldAngle ?? 0);
        }

        public Quaternion rotation
        {
            get => new Quaternion { eulerAngles = eulerAngles };
            set => eulerAngles = value.eulerAngles;
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
        }

        internal Vector3 TransformPoint(Vector3 p)
        {
            Vector3 q = localPosition + Rotate(angle, Vector3.Scale(new Vector3(localScale.x, localScale.y, 1), p));
            return parent == null ? q : parent.TransformPoint(q);
        }

        Vector3 InverseTransformPoint(Vector3 world)
        {
            Vector3 q = Rotate(-angle, (parent == null ? world : parent.InverseTransformPoint(world)) - localPosition);
            return new Vector3(q.x / localScale.x, q.y / localScale.y, q.z);
        }

        /// <summary>Moves in the object's own axes.</summary>
        public void Translate(Vector3 translation) => position = position + Rotate(worldAngle, translation);

        /// <summary>Turns about the z axis through point: moves the position around it and adds the angle.</summary>
        public void RotateAround(Vector3 point, Vector3 axis, float degrees)
        {
            // Only the sign of axis.z counts: an axis with z of 0 gives no turn, and the axis
            // length is ignored. Unity turns about any axis.
            degrees *= Math.Sign(axis.z);
            position = point + Rotate(degrees, position - point);
            angle += degrees;
        }

        static float Normal(float a) => (a % 360 + 360) % 360;

        static Vector3 Rotate(float degrees, Vector3 v)
        {
            if (degrees == 0) return v;
            double r = degrees * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r);
            return new Vector3((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
        }
    }
}
