// Stands in for the dependency-injection library: what a binding is bound to; a bare scope binds T to itself.
using System;

namespace Bindito.Core {
  public interface IBindingSyntax<TBound> : IScopeSyntax {
    IScopeSyntax To<TImplementation>() where TImplementation : class, TBound;
    IScopeSyntax ToProvider<TProvider>() where TProvider : IProvider<TBound>;
    IScopeSyntax ToProvider(Func<TBound> provider);
    void ToInstance(TBound instance);
  }
}
