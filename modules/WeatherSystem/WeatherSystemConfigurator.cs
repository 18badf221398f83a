/*
 * Registers DroughtService and WeatherDurationService as singletons, so every consumer shares one
 * instance of each.
 */
using Bindito.Core;

namespace Timberborn.WeatherSystem
{
	public class WeatherSystemConfigurator : IConfigurator
	{
		public void Configure(IContainerDefinition containerDefinition)
		{
			containerDefinition.Bind<DroughtService>().AsSingleton();
			containerDefinition.Bind<WeatherDurationService>().AsSingleton();
		}
	}
}
