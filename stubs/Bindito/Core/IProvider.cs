// Stands in for the dependency-injection library: a container-created factory of a bound instance.
namespace Bindito.Core {
  public interface IProvider<T> {
    T Get();
  }
}
