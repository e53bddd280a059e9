// Stand-in for UnityEngine's audio, physics 2D, rendering and animation components: they keep the
// values set on them; nothing is simulated, drawn or played. Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Plays sounds; nothing is played here.
    /// </summary>
    public class AudioSource : Component
    {
    }

    /// <summary>
    /// How a force is applied; an impulse changes the velocity at once.
    /// </summary>
    public enum ForceMode2D
    {
        Impulse
    }

    /// <summary>
    /// A 2D physics body: a force changes its velocity.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Rigidbody2D()
        {
            mass = 1;
        }

        public float mass { get; set; }
        public Vector2 velocity { get; set; }

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity = new Vector2(velocity.x + force.x / mass, velocity.y + force.y / mass);
        }
    }

    /// <summary>
    /// A 2D collider.
    /// </summary>
    public class Collider2D : Component
    {
    }

    /// <summary>
    /// A circular 2D collider.
    /// </summary>
    public class CircleCollider2D : Collider2D
    {
        public CircleCollider2D()
        {
            radius = 0.5f;
        }

        public float radius { get; set; }
    }

    /// <summary>
    /// What Unity hands over with a 2D collision.
    /// </summary>
    public class Collision2D
    {
    }

    /// <summary>
    /// Draws a mesh; nothing is drawn here.
    /// </summary>
    public class MeshRenderer : Component
    {
    }

    /// <summary>
    /// Draws a sprite; here it only keeps which one.
    /// </summary>
    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
    }

    /// <summary>
    /// Plays animations; here it keeps its bool parameters.
    /// </summary>
    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    /// <summary>
    /// Draws a trail through the positions it is given.
    /// </summary>
    public class TrailRenderer : Component
    {
        readonly List<Vector3> positions = new List<Vector3>();

        public int positionCount
        {
            get { return positions.Count; }
        }

        public void AddPosition(Vector3 position)
        {
            positions.Add(position);
        }

        public void Clear()
        {
            positions.Clear();
        }
    }
}
