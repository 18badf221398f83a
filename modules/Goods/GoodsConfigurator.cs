/*
 * Binds IGoodService to the internal GoodService and the serializer as singletons, so the good
 * list is loaded only once.
 */
using Bindito.Core;

namespace Timberborn.Goods
{
  public class GoodsConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<IGoodService>().To<GoodService>().AsSingleton();
      containerDefinition.Bind<GoodAmountSerializer>().AsSingleton();
    }
  }
}
