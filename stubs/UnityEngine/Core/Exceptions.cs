// Stand-in for UnityEngine's MissingReferenceException and MissingComponentException.
using System;

namespace UnityEngine
{
    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class MissingComponentException : Exception { }
}
