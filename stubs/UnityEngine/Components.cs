// A stand-in for the Unity engine: vectors, input, time and the components the scripts use.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x + b.x, a.y + b.y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }
    }

    public enum KeyCode
    {
        A,
        D,
        Space,
        LeftShift
    }

    public static class Input
    {
        // The keys the host holds down now.
        public static HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static bool anyKey
        {
            get { return held.Count > 0; }
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }
    }

    public static class Time
    {
        /// <summary>
        /// A writable field here; in Unity, deltaTime is a read-only property that the engine sets
        /// each frame.
        /// </summary>
        public static float deltaTime;
        public static float fixedDeltaTime = 0.02f;
    }

    public class Animator : Component
    {
        // The state it now plays, so the host can show it.
        public string state;

        /// <summary>
        /// Only records the name and ignores layer and normalizedTime; Unity's Animator plays that
        /// state's animation from the given time.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            state = stateName;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;

        // Changes the velocity as one physics step would.
        public void AddForce(Vector2 force)
        {
            velocity = velocity + new Vector2(force.x * Time.fixedDeltaTime / mass, force.y * Time.fixedDeltaTime / mass);
        }
    }

    public class Collider2D : Component
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
    }

    public class SpriteRenderer : Component
    {
    }

    public class Camera : Component
    {
    }
}
