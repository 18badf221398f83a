// Stands in for the dependency-injection library: a built container.
using System;
using System.Collections.Generic;

namespace Bindito.Core {
  public interface IContainer {
    T GetInstance<T>();
    object GetInstance(Type type);
    IEnumerable<T> GetSingletons<T>();
  }
}
