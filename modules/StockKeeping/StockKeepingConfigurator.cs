/*
 * Binds GoodDesirerService as one shared instance and adds a template module that decorates Beaver
 * with DesiredGoodBringer, so beavers can carry out the deliveries the stock-keeping behaviors
 * plan.
 */
using Bindito.Core;
using Timberborn.Characters;
using Timberborn.Goods;
using Timberborn.TemplateSystem;

namespace Timberborn.StockKeeping
{
  public class StockKeepingConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<GoodDesirerService>().AsSingleton();
      containerDefinition.MultiBind<TemplateModule>().ToProvider(ProvideTemplateModule).AsSingleton();
    }

    private static TemplateModule ProvideTemplateModule()
    {
      var templateModuleBuilder = new TemplateModule.Builder();
      templateModuleBuilder.AddDecorator<Beaver, DesiredGoodBringer>();
      return templateModuleBuilder.Build();
    }
  }
}
