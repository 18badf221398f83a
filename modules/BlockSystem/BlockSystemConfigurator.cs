/*
 * Registers the block system services as singletons, an enum serializer for Orientation, and a
 * template module that decorates BlockObject with BlockObjectCenter.
 */
using Bindito.Core;
using Timberborn.Coordinates;
using Timberborn.Persistence;
using Timberborn.TemplateSystem;

namespace Timberborn.BlockSystem
{
  public class BlockSystemConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<BlockService>().AsSingleton();
      containerDefinition.Bind<BlockObjectFactory>().AsSingleton();
      containerDefinition.Bind<BlockObjectVariantService>().AsSingleton();
      containerDefinition.Bind<PlaceableBlockObjectService>().AsSingleton();
      containerDefinition.Bind<EnumObjectSerializer<Orientation>>().AsSingleton();
      // MultiBind lets several configurators each contribute a TemplateModule; as a singleton
      // binding, this provider's module is built once.
      containerDefinition.MultiBind<TemplateModule>().ToProvider(ProvideTemplateModule).AsSingleton();
    }

    private static TemplateModule ProvideTemplateModule()
    {
      TemplateModule.Builder builder = new TemplateModule.Builder();
      builder.AddDecorator<BlockObject, BlockObjectCenter>();
      return builder.Build();
    }
  }
}
