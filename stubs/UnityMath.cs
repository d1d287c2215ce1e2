// Stand-in for the Unity engine's maths and physics queries (namespace UnityEngine): vectors,
// rotations, Mathf, Random and a ray cast against box colliders, with only the members that src/
// calls. Angles are in degrees and rotations turn in Unity's order (z, then x, then y).
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public override string ToString() => $"({x:0.###}, {y:0.###})";
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 down => new Vector3(0, -1, 0);

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        public override string ToString() => $"({x:0.###}, {y:0.###}, {z:0.###})";
    }

    public struct Quaternion
    {
        const float Radians = (float)Math.PI / 180;
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            var n = axis.normalized;
            float half = angle * Radians / 2, sin = (float)Math.Sin(half);
            return new Quaternion(n.x * sin, n.y * sin, n.z * sin, (float)Math.Cos(half));
        }

        public static Quaternion Euler(float x, float y, float z) =>
            AngleAxis(y, new Vector3(0, 1, 0)) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);

        /// <summary>The x, y and z turns that Euler would take back, each in 0 to 360.</summary>
        public Vector3 eulerAngles => new Vector3(
            Degrees(Math.Asin(Math.Clamp(2 * (w * x - y * z), -1f, 1f))),
            Degrees(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
            Degrees(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));

        static float Degrees(double radians) => ((float)(radians / Radians) % 360 + 360) % 360;

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            // t = 2 (u × v), and v turns to v + w t + u × t, where u is the axis part.
            var t = new Vector3(2 * (q.y * v.z - q.z * v.y), 2 * (q.z * v.x - q.x * v.z), 2 * (q.x * v.y - q.y * v.x));
            return v + q.w * t + new Vector3(q.y * t.z - q.z * t.y, q.z * t.x - q.x * t.z, q.x * t.y - q.y * t.x);
        }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);

        public static int RoundToInt(float f) => (int)Math.Round(f);

        public static float Floor(float f) => (float)Math.Floor(f);

        /// <summary>
        /// The tolerance here is never below 1e-6, and the test uses &lt;=. Unity uses the larger
        /// of 1e-6 times the bigger magnitude and eight float epsilons, so for values under 1 this
        /// stub calls more pairs equal.
        /// </summary>
        public static bool Approximately(float a, float b) =>
            Math.Abs(a - b) <= 1e-6f * Math.Max(1, Math.Max(Math.Abs(a), Math.Abs(b)));

        public static float Clamp(float value, float min, float max) => Math.Min(max, Math.Max(min, value));

        /// <summary>
        /// Moves an angle toward a target angle, the short way round, as a critically damped spring
        /// that settles in about smoothTime seconds; velocity carries from one call to the next.
        /// </summary>
        public static float SmoothDampAngle(float current, float target, ref float currentVelocity, float smoothTime)
        {
            // This takes one explicit step per call, with no maxSpeed, no guard against passing
            // the target and no floor on smoothTime (zero gives an infinite omega). Unity's
            // version has all three.
            float gap = (target - current) % 360, omega = 2 / smoothTime, dt = Time.deltaTime;
            gap += gap > 180 ? -360 : gap < -180 ? 360 : 0;
            currentVelocity += (omega * omega * gap - 2 * omega * currentVelocity) * dt;
            return current + currentVelocity * dt;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public struct RaycastHit
    {
        public float distance;
    }

    /// <summary>An axis-aligned box of the given size around its object's position.</summary>
    public class BoxCollider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public static class Physics
    {
        /// <summary>The nearest box of an active object whose layer is in the mask, within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            bool hit = false;
            var d = direction.normalized;
            float[] from = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z };
            foreach (var box in Engine.Active.Where(o => (layerMask & 1 << o.layer) != 0).SelectMany(o => o.GetComponents<BoxCollider>()))
            {
                // The box's rotation, scale and any centre offset are ignored here, unlike Unity's
                // BoxCollider.
                Vector3 c = box.transform.position, h = box.size / 2;
                float[] low = { c.x - h.x, c.y - h.y, c.z - h.z }, high = { c.x + h.x, c.y + h.y, c.z + h.z };
                // Because near starts at 0, a ray whose origin lies inside a box hits it at
                // distance 0. Unity's ray casts skip colliders they start inside.
                float near = 0, far = maxDistance;
                for (int i = 0; i < 3; i++)
                {
                    if (dir[i] == 0)
                    {
                        if (from[i] < low[i] || from[i] > high[i])
                            far = -1;
                        continue;
                    }
                    float t1 = (low[i] - from[i]) / dir[i], t2 = (high[i] - from[i]) / dir[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && (!hit || near < hitInfo.distance))
                {
                    hit = true;
                    hitInfo.distance = near;
                }
            }
            return hit;
        }
    }
}
