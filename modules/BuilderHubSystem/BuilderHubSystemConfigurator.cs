/*
 * Registers one shared BuilderJobs registry, which jobs and hubs both use, and contributes the
 * builder hub template module through its provider to the set of template modules.
 */
using Bindito.Core;
using Timberborn.BuildingsNavigation;
using Timberborn.LaborSystem;
using Timberborn.TemplateSystem;
using Timberborn.WorkSystem;

namespace Timberborn.BuilderHubSystem {
  public class BuilderHubSystemConfigurator : IConfigurator {
    public void Configure(IContainerDefinition containerDefinition) {
      containerDefinition.Bind<BuilderJobs>().AsSingleton();
      containerDefinition.MultiBind<TemplateModule>().ToProvider<BuilderSystemTemplateModuleProvider>()
          .AsSingleton();
    }
  }
}
