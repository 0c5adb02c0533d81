// Stand-in of the engine's colliders, kept plain: a sphere or a box in world space (a box is
// taken as the axis-aligned box around its turned, scaled shape). Physics uses them for
// overlaps and ray casts; nothing pushes objects apart.
using System;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal abstract WorldShape GetWorldShape();

        // World length of a local offset of length 1 along each axis, the largest of the three.
        internal float LargestScale(Vector3 localCenter, Vector3 worldCenter)
        {
            float x = (transform.TransformPoint(localCenter + Vector3.right) - worldCenter).magnitude;
            float y = (transform.TransformPoint(localCenter + Vector3.up) - worldCenter).magnitude;
            float z = (transform.TransformPoint(localCenter + Vector3.forward) - worldCenter).magnitude;
            return Math.Max(x, Math.Max(y, z));
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;

        internal override WorldShape GetWorldShape()
        {
            Vector3 worldCenter = transform.TransformPoint(center);
            return WorldShape.Sphere(worldCenter, radius * LargestScale(center, worldCenter));
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        internal override WorldShape GetWorldShape()
        {
            Vector3 worldCenter = transform.TransformPoint(center);
            Vector3 half = size * 0.5f;
            Vector3 ax = transform.TransformPoint(center + new Vector3(half.x, 0f, 0f)) - worldCenter;
            Vector3 ay = transform.TransformPoint(center + new Vector3(0f, half.y, 0f)) - worldCenter;
            Vector3 az = transform.TransformPoint(center + new Vector3(0f, 0f, half.z)) - worldCenter;
            Vector3 extents = new Vector3(
                Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
                Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y),
                Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
            // Each half-axis is turned into world space and the absolute values of its parts are
            // summed, so the box grows to hold the turned shape. A unit cube turned 45° about y
            // gets x and z extents of about 0.707. A point at 0.6, 0, 0.6 from its centre then
            // counts as inside, though it lies outside the turned cube, which the engine tests as
            // it is.
            return WorldShape.Box(new Bounds(worldCenter, extents * 2f));
        }
    }

    // A collider's shape in world space: a sphere, or an axis-aligned box.
    internal struct WorldShape
    {
        public bool isSphere;
        public Vector3 center;
        public float radius;
        public Bounds box;

        public static WorldShape Sphere(Vector3 center, float radius)
        {
            return new WorldShape { isSphere = true, center = center, radius = radius };
        }

        public static WorldShape Box(Bounds box)
        {
            return new WorldShape { isSphere = false, center = box.center, box = box };
        }

        public static bool Overlap(WorldShape a, WorldShape b)
        {
            if (a.isSphere && b.isSphere)
            {
                float reach = a.radius + b.radius;
                return (a.center - b.center).sqrMagnitude < reach * reach;
            }
            if (a.isSphere)
            {
                return SphereTouchesBox(a, b.box);
            }
            if (b.isSphere)
            {
                return SphereTouchesBox(b, a.box);
            }
            Vector3 amin = a.box.min, amax = a.box.max, bmin = b.box.min, bmax = b.box.max;
            return amin.x < bmax.x && bmin.x < amax.x
                && amin.y < bmax.y && bmin.y < amax.y
                && amin.z < bmax.z && bmin.z < amax.z;
        }

        private static bool SphereTouchesBox(WorldShape sphere, Bounds box)
        {
            Vector3 min = box.min, max = box.max;
            Vector3 closest = new Vector3(
                Math.Clamp(sphere.center.x, min.x, max.x),
                Math.Clamp(sphere.center.y, min.y, max.y),
                Math.Clamp(sphere.center.z, min.z, max.z));
            return (closest - sphere.center).sqrMagnitude < sphere.radius * sphere.radius;
        }

        // Distance along the ray (unit direction) to the surface, for rays that start outside.
        public bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, out float distance)
        {
            distance = 0f;
            if (isSphere)
            {
                Vector3 offset = origin - center;
                float along = Vector3.Dot(offset, direction);
                float outside = offset.sqrMagnitude - radius * radius;
                if (outside <= 0f || along > 0f)
                {
                    return false;
                }
                float disc = along * along - outside;
                if (disc < 0f)
                {
                    return false;
                }
                distance = -along - (float)Math.Sqrt(disc);
                return distance <= maxDistance;
            }
            Vector3 min = box.min, max = box.max;
            if (origin.x > min.x && origin.x < max.x && origin.y > min.y && origin.y < max.y
                && origin.z > min.z && origin.z < max.z)
            {
                return false;
            }
            float near = 0f;
            float far = maxDistance;
            if (!Slab(origin.x, direction.x, min.x, max.x, ref near, ref far)
                || !Slab(origin.y, direction.y, min.y, max.y, ref near, ref far)
                || !Slab(origin.z, direction.z, min.z, max.z, ref near, ref far))
            {
                return false;
            }
            distance = near;
            return true;
        }

        private static bool Slab(float origin, float direction, float min, float max, ref float near, ref float far)
        {
            if (Math.Abs(direction) < 1e-9f)
            {
                return origin >= min && origin <= max;
            }
            float t1 = (min - origin) / direction;
            float t2 = (max - origin) / direction;
            if (t1 > t2)
            {
                float swap = t1;
                t1 = t2;
                t2 = swap;
            }
            near = Math.Max(near, t1);
            far = Math.Min(far, t2);
            return near <= far;
        }
    }
}
