// Stands in for the dependency-injection library: where configurators declare bindings.
namespace Bindito.Core {
  public interface IContainerDefinition {
    ISingleBindingSyntax<T> Bind<T>() where T : class;
    IMultiBindingSyntax<T> MultiBind<T>() where T : class;
  }
}
