/*
 * Wires the cluster UI into the dependency container. It binds the highlighter and the panel as
 * singletons, registers a template module that decorates every ClusterElement with both
 * highlighter components, and registers a tool panel module that places the panel above the common
 * footer.
 */
using Bindito.Core;
using Timberborn.Clusters;
using Timberborn.TemplateSystem;
using Timberborn.ToolPanelSystem;

namespace Timberborn.ClustersUI
{
  public class ClustersUIConfigurator : IConfigurator
  {
    public void Configure(IContainerDefinition containerDefinition)
    {
      containerDefinition.Bind<ClusterHighlighter>().AsSingleton();
      containerDefinition.Bind<ClusterElementPanel>().AsSingleton();
      containerDefinition.MultiBind<TemplateModule>().ToProvider(ProvideTemplateModule).AsSingleton();
      containerDefinition.MultiBind<ToolPanelModule>().ToProvider<ToolPanelModuleProvider>().AsSingleton();
    }

    private static TemplateModule ProvideTemplateModule()
    {
      TemplateModule.Builder builder = new TemplateModule.Builder();
      // ClusterHighlighter calls GetComponent for this component on every cluster member, so this
      // decorator must stay.
      builder.AddDecorator<ClusterElement, SelectedClusterElementHighlighter>();
      builder.AddDecorator<ClusterElement, PreviewClusterElementHighlighter>();
      return builder.Build();
    }

    /// <summary>
    /// Builds the tool panel module from the injected panel, adding it as a fragment in the section
    /// above the common footer.
    /// </summary>
    private class ToolPanelModuleProvider : IProvider<ToolPanelModule>
    {
      private readonly ClusterElementPanel _clusterElementPanel;

      public ToolPanelModuleProvider(ClusterElementPanel clusterElementPanel)
      {
        _clusterElementPanel = clusterElementPanel;
      }

      public ToolPanelModule Get()
      {
        ToolPanelModule.Builder builder = new ToolPanelModule.Builder();
        builder.AddFragment(_clusterElementPanel, ToolPanelSection.AboveCommonFooter);
        return builder.Build();
      }
    }
  }
}
