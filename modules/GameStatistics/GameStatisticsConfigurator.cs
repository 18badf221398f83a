/*
 * Binds the statistics service and its four statistic sources as container singletons. The service
 * and the game's save and load steps therefore share one instance of each source.
 */
using Bindito.Core;

namespace Timberborn.GameStatistics
{
    public class GameStatisticsConfigurator : IConfigurator
    {
        public void Configure(IContainerDefinition containerDefinition)
        {
            containerDefinition.Bind<IGameStatisticsService>().To<GameStatisticsService>().AsSingleton();
            containerDefinition.Bind<BeaverStatistics>().AsSingleton();
            containerDefinition.Bind<NaturalResourceStatistics>().AsSingleton();
            containerDefinition.Bind<GoodStatistics>().AsSingleton();
            containerDefinition.Bind<FunGameStatistics>().AsSingleton();
        }
    }
}
