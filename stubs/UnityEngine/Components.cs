// Stand-in for the Unity engine (Unity 4 API): the built-in components and assets that the game's
// scripts use. There is no renderer, physics engine or sound device; each keeps the state the
// scripts set and read, and the rigid body applies the forces it is given.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum PrimitiveType
    {
        Cube = 3
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The camera that is rendering, as the host sets it; null when none is.
        /// </summary>
        public static Camera current { get; internal set; }
    }

    public enum ForceMode
    {
        Force = 0,
        Acceleration = 5
    }

    public static class Physics
    {
        public static Vector3 gravity
        {
            get { return new Vector3(0f, -9.81f, 0f); }
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public Vector3 angularVelocity;

        public float mass = 1f;

        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public void MovePosition(Vector3 position)
        {
            transform.position = position;
        }

        public void MoveRotation(Quaternion rot)
        {
            transform.rotation = rot;
        }

        /// <summary>
        /// Applies the force over one fixed step; only the velocity changes.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force)
        {
            Vector3 acceleration = mode == ForceMode.Force ? force / mass : force;
            velocity = velocity + acceleration * Time.fixedDeltaTime;
        }

        public Vector3 GetPointVelocity(Vector3 worldPoint)
        {
            return velocity + Vector3.Cross(angularVelocity, worldPoint - position);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;

        /// <summary>
        /// The Rigidbody on this object or on the nearest parent that has one.
        /// </summary>
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody body = t.GetComponent<Rigidbody>();
                    if (body != null)
                    {
                        return body;
                    }
                }
                return null;
            }
        }

        public Bounds bounds
        {
            get { return new Bounds { center = transform.position }; }
        }
    }

    public class BoxCollider : Collider
    {
    }

    public class CapsuleCollider : Collider
    {
        public PhysicMaterial material;
    }

    public class WheelCollider : Collider
    {
        public float steerAngle;
    }

    public enum PhysicMaterialCombine
    {
        Average = 0,
        Minimum = 2
    }

    public class PhysicMaterial : Object
    {
        public float dynamicFriction;

        public float staticFriction;

        public float dynamicFriction2;

        public float staticFriction2;

        public Vector3 frictionDirection2;

        public float bounciness;

        public PhysicMaterialCombine frictionCombine;

        public PhysicMaterialCombine bounceCombine;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        private Material ownMaterial;

        /// <summary>
        /// This renderer's own material, made on first use.
        /// </summary>
        public Material material
        {
            get { return ownMaterial ?? (ownMaterial = new Material()); }
        }
    }

    public class Mesh : Object
    {
        private Color[] vertexColors = new Color[0];

        /// <summary>
        /// A copy each way, as in the engine.
        /// </summary>
        public Color[] colors
        {
            get { return (Color[])vertexColors.Clone(); }
            set { vertexColors = (Color[])value.Clone(); }
        }
    }

    public class MeshFilter : Component
    {
        private Mesh ownMesh;

        public Mesh mesh
        {
            get { return ownMesh ?? (ownMesh = new Mesh()); }
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;

        /// <summary>
        /// The clips played, in order, for the host to read, since there is no sound device.
        /// </summary>
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip);
        }
    }

    public class AudioListener : Behaviour
    {
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value)
        {
            integers[name] = value;
        }

        public int GetInteger(string name)
        {
            int value;
            return integers.TryGetValue(name, out value) ? value : 0;
        }
    }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
    }
}
