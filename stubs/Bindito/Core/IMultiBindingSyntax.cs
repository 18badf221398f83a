// Stands in for the dependency-injection library: the syntax of MultiBind<T>().
namespace Bindito.Core {
  public interface IMultiBindingSyntax<TBound> : IBindingSyntax<TBound> {
  }
}
