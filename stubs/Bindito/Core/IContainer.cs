// Stands in for the dependency-injection library: a built container.
using System.Collections.Generic;

namespace Bindito.Core {
  public interface IContainer {
    T GetInstance<T>();
    IEnumerable<T> GetSingletons<T>();
  }
}
