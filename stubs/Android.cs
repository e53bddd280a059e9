// Stand-in for UnityEngine's Android JNI bridge and for the Android player's UnityPlayer class. A
// Java class is reached here as the stand-in class whose full C# name is its Java name. Not Unity's
// code.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// A Java object; here it only knows its class.
    /// </summary>
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className)
        {
            ClassName = className;
        }

        public string ClassName { get; private set; }
    }

    /// <summary>
    /// A Java class, whose static methods and fields are reached by name.
    /// </summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly Type type;

        public AndroidJavaClass(string className)
            : base(className)
        {
            type = typeof(AndroidJavaClass).Assembly.GetType(className);
            if (type == null)
                throw new Exception("java.lang.ClassNotFoundException: " + className);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Invoke(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return (T)Invoke(methodName, args);
        }

        public T GetStatic<T>(string fieldName)
        {
            FieldInfo field = type.GetField(fieldName, BindingFlags.Public | BindingFlags.Static);
            if (field == null)
                throw new Exception("java.lang.NoSuchFieldError: " + ClassName + "." + fieldName);
            return (T)field.GetValue(null);
        }

        object Invoke(string methodName, object[] args)
        {
            MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
            if (method == null)
                throw new Exception("java.lang.NoSuchMethodError: " + ClassName + "." + methodName);
            return method.Invoke(null, args);
        }
    }
}

namespace com.unity3d.player
{
    /// <summary>
    /// The Android player's class; currentActivity is the activity the game runs in.
    /// </summary>
    public static class UnityPlayer
    {
        public static readonly UnityEngine.AndroidJavaObject currentActivity =
            new UnityEngine.AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
    }
}
