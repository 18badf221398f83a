// Stands in for the dependency-injection library: the project-wide configurator.
using Bindito.Core;
using UnityEngine;

namespace Bindito.Unity {
  public class ProjectConfigurator : MonoBehaviour, IConfigurator {
    public virtual void Configure(IContainerDefinition containerDefinition) {
    }
  }
}
