// Stand-in for the Unity engine: the components that the scenes hold; they keep their state for the host to show.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Component
    {
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetInteger(string name, int value)
        {
            this.parameters[name] = value;
        }

        public void SetBool(string name, bool value)
        {
            this.parameters[name] = value;
        }

        public int GetInteger(string name)
        {
            return this.parameters.TryGetValue(name, out object value) ? (int)value : 0;
        }

        public bool GetBool(string name)
        {
            return this.parameters.TryGetValue(name, out object value) && (bool)value;
        }
    }

    public class AudioSource : Component
    {
        public float pitch = 1f;
        public bool isPlaying;

        public void Play()
        {
            this.isPlaying = true;
        }
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
    }

    public class Collider2D : Component
    {
    }

    /// <summary>
    /// A trigger: the engine tells both objects when two circles start or stop overlapping.
    /// </summary>
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }
}
