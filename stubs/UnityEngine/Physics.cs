// Stand-in for Unity's engine, not Unity's code: bodies, sphere colliders and ray casts, no physics
// engine. Moves asked of a body are applied at the frame's physics step.
using System;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezePositionY = 1, FreezeRotationX = 2, FreezeRotationY = 4, FreezeAll = 127 }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool isKinematic;
        public RigidbodyConstraints constraints;
        internal Vector3? moveTo;

        public Vector3 position { get => transform.position; set => transform.position = value; }
        public void MovePosition(Vector3 position) => moveTo = position;
    }

    public class Collider : Component
    {
        public bool isTrigger;
        internal virtual float reach => 0;
    }

    /// <summary>A sphere about its object's position.</summary>
    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override float reach => radius;
    }

    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }
        internal override float reach => 0.5f;

        /// <summary>Moves by motion, stopping at the ground plane y = 0.</summary>
        public void Move(Vector3 motion)
        {
            var to = transform.position + motion;
            isGrounded = to.y <= 0;
            if (isGrounded) to.y = 0;
            transform.position = to;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point, normal;
    }

    public static class Physics
    {
        /// <summary>Hits the nearest sphere the ray enters; one the origin stands in is passed over.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float length = direction.magnitude, best = float.MaxValue;
            if (length == 0) return false;
            var way = direction * (1 / length);
            foreach (var sphere in Host.Live<SphereCollider>())
            {
                var centre = sphere.transform.position;
                var toCentre = centre - origin;
                float r2 = sphere.radius * sphere.radius, along = Vector3.Dot(toCentre, way);
                float apart2 = Vector3.Dot(toCentre, toCentre), off = apart2 - along * along;
                if (apart2 <= r2 || along < 0 || off > r2) continue;
                float distance = along - MathF.Sqrt(r2 - off);
                if (distance >= best) continue;
                best = distance;
                hitInfo.collider = sphere;
                hitInfo.point = origin + way * distance;
                hitInfo.normal = (hitInfo.point - centre) * (1 / sphere.radius);
            }
            return best < float.MaxValue;
        }
    }
}
