/*
 * Adds a template module, created once through a provider, to the container's multi-bound set; the
 * module attaches three navigation and access components to templates that include a Barrier.
 */
using Bindito.Core;
using Timberborn.BlockObjectAccesses;
using Timberborn.BlockSystemNavigation;
using Timberborn.TemplateSystem;
using Timberborn.WaterBuildings;

namespace Timberborn.WaterBuildingsNavigation;

public class WaterBuildingsNavigationConfigurator : IConfigurator
{
	public void Configure(IContainerDefinition containerDefinition)
	{
		containerDefinition.MultiBind<TemplateModule>().ToProvider(ProvideTemplateModule).AsSingleton();
	}

	private static TemplateModule ProvideTemplateModule()
	{
		TemplateModule.Builder builder = new TemplateModule.Builder();
		// Each decorator call pairs Barrier with one component type to add alongside it.
		builder.AddDecorator<Barrier, StartableBlockObjectNavMesh>();
		builder.AddDecorator<Barrier, BlockObjectAccessible>();
		builder.AddDecorator<Barrier, HighBlockObjectAccessesAdder>();
		return builder.Build();
	}
}
