// Stand-in for UnityEngine.UnityException (thrown by engine API calls such as Transform.GetChild).
using System;

namespace UnityEngine
{
    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }
}
