// Stand-in for the engine's FormerlySerializedAs attribute.
using System;

namespace UnityEngine.Serialization
{
  [AttributeUsage(AttributeTargets.Field)]
  public class FormerlySerializedAsAttribute : Attribute
  {
    public FormerlySerializedAsAttribute(string oldName)
    {
    }
  }
}
