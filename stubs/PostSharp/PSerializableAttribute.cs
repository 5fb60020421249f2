// Stand-in for PostSharp.Serialization.PSerializableAttribute: marks an aspect as serializable at
// build time. Nothing weaves here, so it is a plain marker.
using System;

namespace PostSharp.Serialization
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public sealed class PSerializableAttribute : Attribute
    {
    }
}
