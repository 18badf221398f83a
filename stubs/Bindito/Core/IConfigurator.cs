// Stands in for the dependency-injection library: a set of bindings.
namespace Bindito.Core {
  public interface IConfigurator {
    void Configure(IContainerDefinition containerDefinition);
  }
}
