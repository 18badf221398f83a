/*
 * Builds the template module that decorates every BuilderHub with a road spill range and three
 * workplace behaviors: the builder job picker, labor, and waiting inside idly.
 */
using Bindito.Core;
using Timberborn.BuildingsNavigation;
using Timberborn.LaborSystem;
using Timberborn.TemplateSystem;
using Timberborn.WorkSystem;

namespace Timberborn.BuilderHubSystem {
  internal class BuilderSystemTemplateModuleProvider : IProvider<TemplateModule> {
    public TemplateModule Get() {
      var builder = new TemplateModule.Builder();
      builder.AddDecorator<BuilderHub, BuildingWithRoadSpillRange>();
      AddDecoratingBehaviors(builder);
      return builder.Build();
    }

    private static void AddDecoratingBehaviors(TemplateModule.Builder builder) {
      builder.AddDecorator<BuilderHub, BuilderHubWorkplaceBehavior>();
      builder.AddDecorator<BuilderHub, LaborWorkplaceBehavior>();
      builder.AddDecorator<BuilderHub, WaitInsideIdlyWorkplaceBehavior>();
    }
  }
}
