// Stands in for the dependency-injection library: a binding's scope (without one, every request gets a new instance).
namespace Bindito.Core {
  public interface IScopeSyntax {
    void AsSingleton();
  }
}
