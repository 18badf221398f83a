/*
 * Registers the generic store implementation in the Bindito container as singletons.
 */
using Bindito.Core;
using Timberborn.StoreSystem;

namespace Timberborn.GenericStoreSystem
{
  public class GenericStoreSystemConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<IStore>().To<GenericStore>().AsSingleton();
      // Needed because GenericStore's constructor takes a GenericStoreLanguage.
      containerDefinition.Bind<GenericStoreLanguage>().AsSingleton();
    }
  }
}
