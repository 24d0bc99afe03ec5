// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject): static fields read as
// their qualified names, intents keep what is set on them, and the current activity prints each
// intent it is asked to start.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string className;
        string action;
        string type;
        readonly List<string> extras = new List<string>();

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public T Call<T>(string methodName, params object[] args)
        {
            if (methodName == "setAction")
            {
                action = (string)args[0];
            }
            else if (methodName == "setType")
            {
                type = (string)args[0];
            }
            else if (methodName == "putExtra")
            {
                extras.Add(args[0] + "=" + args[1]);
            }
            return (T)(object)this;
        }

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "startActivity")
            {
                var intent = (AndroidJavaObject)args[0];
                Console.WriteLine("activity started: " + intent.className + " action=" + intent.action + " type=" + intent.type + " " + string.Join(" ", intent.extras));
            }
        }

        public T GetStatic<T>(string fieldName)
        {
            if (fieldName == "currentActivity")
            {
                return (T)(object)new AndroidJavaObject("android.app.Activity");
            }
            // Here any other field gives its qualified name, unlike Unity, which reads the Java
            // field's value.
            return (T)(object)(className + "." + fieldName);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
