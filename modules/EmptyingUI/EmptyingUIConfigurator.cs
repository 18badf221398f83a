/*
 * Registers the emptying fragment as a singleton. It also multi-binds a provider that wraps that
 * fragment in an entity panel module, so the panel receives it among its modules.
 */
using Bindito.Core;
using Timberborn.EntityPanelSystem;

namespace Timberborn.EmptyingUI;

public class EmptyingUIConfigurator : IConfigurator
{
  public void Configure(IContainerDefinition containerDefinition)
  {
    containerDefinition.Bind<EmptiableFragment>().AsSingleton();
    containerDefinition.MultiBind<EntityPanelModule>().ToProvider<EntityPanelModuleProvider>().AsSingleton();
  }

  private class EntityPanelModuleProvider : IProvider<EntityPanelModule>
  {
    private readonly EmptiableFragment _emptiableFragment;

    public EntityPanelModuleProvider(EmptiableFragment emptiableFragment)
    {
      _emptiableFragment = emptiableFragment;
    }

    public EntityPanelModule Get()
    {
      EntityPanelModule.Builder builder = new EntityPanelModule.Builder();
      // The injected singleton fragment goes in the panel's bottom area.
      builder.AddBottomFragment(_emptiableFragment);
      return builder.Build();
    }
  }
}
