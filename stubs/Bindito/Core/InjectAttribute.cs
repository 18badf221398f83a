// Stands in for the dependency-injection library: marks methods the container calls after creation.
using System;

namespace Bindito.Core {
  [AttributeUsage(AttributeTargets.Method)]
  public sealed class InjectAttribute : Attribute {
  }
}
