// Stand-in for UnityEngine's core types: attributes, vectors, Object and Debug. Not Unity's code.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Marks a private field that Unity's scene loading fills.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    /// <summary>
    /// The inspector's tooltip of a field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    /// <summary>
    /// A 2D vector.
    /// </summary>
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ")";
        }
    }

    /// <summary>
    /// A 3D vector.
    /// </summary>
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    /// <summary>
    /// A rotation; only carried from transform to transform here.
    /// </summary>
    public struct Quaternion
    {
    }

    /// <summary>
    /// Base of everything Unity names.
    /// </summary>
    public class Object
    {
        public string name { get; set; }

        public override string ToString()
        {
            return name;
        }
    }

    /// <summary>
    /// A picture that a SpriteRenderer draws.
    /// </summary>
    public class Sprite : Object
    {
    }

    /// <summary>
    /// Unity's console, here standard output.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
