// Stand-in for the Unity engine's physics (axis-aligned boxes only) and camera, written from this
// project's calls; it is not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force,
        Acceleration,
        Impulse,
        VelocityChange
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 min => transform.position + center - size * 0.5f;
        internal Vector3 max => transform.position + center + size * 0.5f;
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Step never turns a body by angularVelocity, while Unity rotates bodies by it.
        /// </summary>
        public Vector3 velocity, angularVelocity;
        public float maxAngularVelocity = 7, mass = 1;
        public bool isKinematic, useGravity = true;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            // Velocity changes at once, with Force and Acceleration scaled by this frame's
            // deltaTime; Unity applies added forces during its next fixed-timestep physics step.
            velocity += Change(force, mode);
        }

        public void AddRelativeTorque(Vector3 torque, ForceMode mode)
        {
            angularVelocity += Change(transform.rotation * torque, mode);
            if (angularVelocity.magnitude > maxAngularVelocity)
            {
                angularVelocity = angularVelocity * (maxAngularVelocity / angularVelocity.magnitude);
            }
        }

        Vector3 Change(Vector3 force, ForceMode mode)
        {
            return mode switch
            {
                ForceMode.Force => force * (Time.deltaTime / mass),
                ForceMode.Acceleration => force * Time.deltaTime,
                ForceMode.Impulse => force * (1 / mass),
                _ => force,
            };
        }
    }

    /// <summary>
    /// Its settings change nothing in Step, while Unity's spring pulls the body toward its
    /// connected body.
    /// </summary>
    public class SpringJoint : Component
    {
        public Rigidbody connectedBody;
        public float maxDistance;
    }

    public class FixedJoint : Component
    {
        public Rigidbody connectedBody;
    }

    public class Collision
    {
        public readonly GameObject gameObject;

        internal Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public Transform transform => gameObject.transform;
    }

    public class Camera : Component
    {
        public static Camera main => Engine.objects.Where(obj => obj.activeInHierarchy && obj.CompareTag("MainCamera"))
            .Select(obj => obj.GetComponent<Camera>()).FirstOrDefault(camera => camera != null);

        public Ray ScreenPointToRay(Vector3 pos)
        {
            // Screen coordinates become world offsets along the camera's right and up axes and
            // every ray points straight ahead, while Unity maps pixels through the camera's
            // projection.
            return new Ray(transform.position + transform.rotation * new Vector3(pos.x, pos.y, 0), transform.rotation * new Vector3(0, 0, 1));
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        internal static HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();

        static List<BoxCollider> Boxes()
        {
            return Engine.objects.Where(obj => obj.activeInHierarchy)
                .SelectMany(obj => obj.components.OfType<BoxCollider>()).Where(box => box.enabled).ToList();
        }

        static bool InMask(BoxCollider box, int layerMask)
        {
            return (layerMask & 1 << box.gameObject.layer) != 0;
        }

        public static bool CheckSphere(Vector3 position, float radius, int layerMask)
        {
            return Boxes().Any(box => InMask(box, layerMask) && Vector3.Distance(position, new Vector3(
                Mathf.Clamp(position.x, box.min.x, box.max.x), Mathf.Clamp(position.y, box.min.y, box.max.y),
                Mathf.Clamp(position.z, box.min.z, box.max.z))) <= radius);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            return Cast(origin, direction, maxDistance, layerMask, out _);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Cast(ray.origin, ray.direction, maxDistance, layerMask, out hitInfo);
        }

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
        {
            return Cast(start, end - start, Vector3.Distance(start, end), layerMask, out hitInfo);
        }

        static bool Cast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask, out RaycastHit hitInfo)
        {
            direction.Normalize();
            hitInfo = default;
            bool found = false;
            foreach (var box in Boxes().Where(box => InMask(box, layerMask)))
            {
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                Slab(origin.x, direction.x, box.min.x, box.max.x, ref enter, ref exit);
                Slab(origin.y, direction.y, box.min.y, box.max.y, ref enter, ref exit);
                Slab(origin.z, direction.z, box.min.z, box.max.z, ref enter, ref exit);
                if (enter > 0 && enter <= exit && enter <= maxDistance)
                {
                    maxDistance = enter;
                    hitInfo = new RaycastHit { point = origin + direction * enter, transform = box.transform };
                    found = true;
                }
            }
            return found;
        }

        static void Slab(float origin, float direction, float min, float max, ref float enter, ref float exit)
        {
            if (direction == 0)
            {
                if (origin < min || origin > max)
                {
                    exit = float.NegativeInfinity;
                }
                return;
            }
            float near = (min - origin) / direction, far = (max - origin) / direction;
            enter = Math.Max(enter, Math.Min(near, far));
            exit = Math.Min(exit, Math.Max(near, far));
        }

        static bool Moving(Component component)
        {
            var body = component.GetComponent<Rigidbody>();
            return body != null && !body.isKinematic;
        }

        internal static void Step(float dt)
        {
            var boxes = Boxes();
            var resting = boxes.Where(box => !box.isTrigger && !Moving(box)).ToList();
            foreach (var obj in Engine.objects.Where(obj => obj.activeInHierarchy && Moving(obj.transform)).ToList())
            {
                var body = obj.GetComponent<Rigidbody>();
                // Here a FixedJoint with a connected body freezes this body, and one without
                // leaves it free; in Unity the first moves with its connected body and the second
                // is held in place.
                if (obj.GetComponent<FixedJoint>()?.connectedBody != null)
                {
                    continue;
                }
                if (body.useGravity)
                {
                    body.velocity += gravity * dt;
                }
                obj.transform.position += body.velocity * dt;
                var own = boxes.FirstOrDefault(box => box.gameObject == obj && !box.isTrigger);
                if (own == null)
                {
                    continue;
                }
                foreach (var other in resting)
                {
                    // Only resting boxes push bodies out, so two moving bodies pass through each
                    // other, unlike in Unity.
                    PushOut(body, own, other);
                }
            }

            var touching = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    var (a, b) = (boxes[i], boxes[j]);
                    if (a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null || !Touching(a, b))
                    {
                        continue;
                    }
                    touching.Add((a, b));
                    bool trigger = a.isTrigger || b.isTrigger;
                    // Solid pairs get OnCollisionStay and later OnCollisionExit but never
                    // OnCollisionEnter, and trigger pairs get only OnTriggerEnter; Unity sends
                    // Enter, Stay and Exit for both kinds.
                    if (!trigger)
                    {
                        Send("OnCollisionStay", a, b);
                    }
                    else if (!contacts.Contains((a, b)))
                    {
                        a.gameObject.SendMessage("OnTriggerEnter", b);
                        b.gameObject.SendMessage("OnTriggerEnter", a);
                    }
                }
            }
            foreach (var (a, b) in contacts.Where(pair => !touching.Contains(pair) && !pair.Item1.isTrigger && !pair.Item2.isTrigger))
            {
                Send("OnCollisionExit", a, b);
            }
            contacts = touching;
        }

        static void Send(string message, BoxCollider a, BoxCollider b)
        {
            a.gameObject.SendMessage(message, new Collision(b.gameObject));
            b.gameObject.SendMessage(message, new Collision(a.gameObject));
        }

        static bool Touching(BoxCollider a, BoxCollider b)
        {
            const float reach = 0.01f;
            return a.min.x <= b.max.x + reach && b.min.x <= a.max.x + reach && a.min.y <= b.max.y + reach
                && b.min.y <= a.max.y + reach && a.min.z <= b.max.z + reach && b.min.z <= a.max.z + reach;
        }

        static void PushOut(Rigidbody body, BoxCollider own, BoxCollider other)
        {
            float right = other.max.x - own.min.x, left = own.max.x - other.min.x;
            float up = other.max.y - own.min.y, down = own.max.y - other.min.y;
            float forward = other.max.z - own.min.z, back = own.max.z - other.min.z;
            float x = Math.Min(right, left), y = Math.Min(up, down), z = Math.Min(forward, back);
            if (x <= 0 || y <= 0 || z <= 0)
            {
                return;
            }
            if (x <= y && x <= z)
            {
                body.transform.position += new Vector3(right < left ? right : -left, 0, 0);
                body.velocity.x = 0;
            }
            else if (y <= z)
            {
                body.transform.position += new Vector3(0, up < down ? up : -down, 0);
                body.velocity.y = 0;
            }
            else
            {
                body.transform.position += new Vector3(0, 0, forward < back ? forward : -back);
                body.velocity.z = 0;
            }
        }
    }
}
