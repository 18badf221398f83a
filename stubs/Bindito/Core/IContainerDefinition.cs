// Stands in for the dependency-injection library: where configurators declare bindings.
namespace Bindito.Core {
  public interface IContainerDefinition {
    IBindingSyntax<T> Bind<T>() where T : class;
    IBindingSyntax<T> MultiBind<T>() where T : class;
  }
}
