// Stands in for the dependency-injection library: the syntax of Bind<T>(); a bare scope binds T to itself.
namespace Bindito.Core {
  public interface ISingleBindingSyntax<TBound> : IBindingSyntax<TBound>, IScopeSyntax {
  }
}
