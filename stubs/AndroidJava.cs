// Stand-in for the ad SDK behind MMADVT, reached through Unity's AndroidJavaObject and AndroidJavaClass: not the SDK's code. No ad
// service is reached: each call prints one line naming the Java class and the method, so that a run shows which ad calls the game made.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string _className;

        public AndroidJavaObject(string className, params object[] args)
        {
            _className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("ad SDK: " + _className + "." + methodName);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject(_className + "." + fieldName);
        }
    }
}
