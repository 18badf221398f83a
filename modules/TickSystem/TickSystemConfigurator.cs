/*
 * Sets up the fixed tick interval and the Ticker, and adds a template module so that every entity
 * with an EntityComponent also gets a TickableEntity.
 */
using Bindito.Core;
using Timberborn.EntitySystem;
using Timberborn.TemplateSystem;

namespace Timberborn.TickSystem
{
  public class TickSystemConfigurator : IConfigurator
  {
    /// <summary>
    /// The interval is 0.1 seconds, so each second of accumulated time yields ten ticks.
    /// </summary>
    private static readonly float TickIntervalInSeconds = 0.1f;

    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<TickerConfiguration>().ToInstance(new TickerConfiguration(TickIntervalInSeconds));
      containerDefinition.Bind<Ticker>().AsSingleton();
      containerDefinition.MultiBind<TemplateModule>().ToProvider(ProvideTemplateModule).AsSingleton();
    }

    private static TemplateModule ProvideTemplateModule()
    {
      var builder = new TemplateModule.Builder();
      builder.AddDecorator<EntityComponent, TickableEntity>();
      return builder.Build();
    }
  }
}
