/*
 * Checks the entity panel. It covers how state descriptions are joined, which text the panel shows
 * for the selection, how SortableEntity pads numbers in names, and in which order panel fragments
 * are added and called. The last test binds its own EntityPanelModule with two recording
 * Fragments. It traces their call log through one frame with no selection, two selected frames and
 * an unselect.
 */
using System;
using System.Linq;
using System.Text;
using Example;
using Timberborn.BlockSystem;
using Timberborn.Coordinates;
using Timberborn.EntityPanelSystem;
using Timberborn.EntitySystem;
using Timberborn.Growing;
using Timberborn.NaturalResourcesLifeCycle;
using Timberborn.SelectionSystem;
using Timberborn.SingletonSystem;
using UnityEngine;
using UnityEngine.UIElements;
using Xunit;

namespace Tests
{
  public class EntityPanelSystemTests
  {
    [Fact]
    public void StateDescriptionListsPrioritizedLinesFirstWithoutFinalNewLine()
    {
      var subject = BlockSystemTests.Prefab(typeof(Describer));
      // Describe is called on a prefab that was never instantiated.
      var description = GameScene.Start().Get<EntityStateDescriptionService>().Describe(subject);
      // Prioritized lines come first, and the final line break is dropped.
      Assert.Equal($"first{Environment.NewLine}second", description);
    }

    [Fact]
    public void PanelShowsTheStateTextOfTheSelection()
    {
      var scene = GameScene.Start();
      var plant = BlockSystemTests.BlockPrefab(typeof(Growable), typeof(LivingNaturalResource));
      plant.GetComponent<Growable>().GrowthTimeInDays = 1;
      var fragment = scene.Get<EntityPanel>().Root.Q("EntityStateDescriptionFragment");
      string Shown(GameObject entity)
      {
        scene.Get<SelectionManager>().Select(entity);
        scene.RunFrames(1);
        // Returns null when the fragment is hidden, as it is for an entity with nothing to
        // describe.
        return fragment.parent.style.display == DisplayStyle.Flex ? fragment.Q<Label>("Text").text : null;
      }
      var factory = scene.Get<BlockObjectFactory>();
      // The panel keeps the trailing line break and writes it as "\n".
      Assert.Equal("Growth: 0%\n", Shown(factory.Create(plant, Vector3Int.zero, Orientation.Cw0)));
      // The ruin comes from another test class's helper, and its text shows the yield as 5 Logs.
      Assert.Equal("Yield when scavenged: 5 Logs\n", Shown(factory.Create(RuinsUITests.RuinPrefab(5), Vector3Int.one, Orientation.Cw0)));
      Assert.Null(Shown(new GameObject()));
    }

    [Fact]
    public void SortableNamePadsNumbersFollowsRenamesAndKeepsLastNameOnceDeleted()
    {
      var scene = GameScene.Start();
      var entity = scene.Get<EntityService>().Instantiate(BlockSystemTests.Prefab(typeof(SortableEntity)));
      var sortable = entity.GetComponent<SortableEntity>();
      entity.name = "Beaver 7 of 123456";
      // Numbers are left-padded to five digits, so 7 becomes 00007, while 123456 is already longer
      // and stays as it is.
      Assert.Equal("Beaver 00007 of 123456", sortable.SortableName);
      entity.name = "Beaver 12";
      // The new name is only picked up once the rename event is posted.
      scene.Get<EventBus>().Post(new EntityNameChangedEvent(entity.GetComponent<EntityComponent>()));
      Assert.Equal("Beaver 00012", sortable.SortableName);
      scene.Get<EntityService>().Delete(entity);
      entity.name = "Beaver 3";
      // Once deleted, the entity keeps its last sortable name, even when asked to update.
      sortable.UpdateSortableName();
      Assert.Equal("Beaver 00012", sortable.SortableName);
    }

    [Fact]
    public void PanelAddsSectionsInOrderAndShowsUpdatesAndClearsFragmentsOfTheSelection()
    {
      Fragment top = new(), footer = new();
      var builder = new EntityPanelModule.Builder();
      // The footer is added before the top fragment, yet the top fragment ends up above it.
      builder.AddFooterFragment(footer);
      builder.AddTopFragment(top);
      var scene = GameScene.Start(new SceneOptions { Bindings = d => d.MultiBind<EntityPanelModule>().ToInstance(builder.Build()) });
      var children = scene.Get<EntityPanel>().Root.Children().ToList();
      var selection = scene.Get<SelectionManager>();

      scene.RunFrames(1);
      selection.Select(new GameObject());
      scene.RunFrames(2);
      selection.Unselect();
      scene.RunFrames(1);

      Assert.True(children.IndexOf(top.Root) < children.IndexOf(footer.Root));
      // "init" at build time, "show" on select, one "update" for each of the two selected frames,
      // and "clear" on unselect; the frame before selection adds nothing.
      Assert.Equal("init show update update clear ", top.Log);
    }

    private class Fragment : IEntityPanelFragment
    {
      /// <summary>
      /// The element handed to the panel, used to find the fragment's position among the root's
      /// children.
      /// </summary>
      public readonly VisualElement Root = new();
      public string Log = "";
      public VisualElement InitializeFragment() { Log += "init "; return Root; }
      public void ShowFragment(GameObject entity) => Log += "show ";
      public void ClearFragment() => Log += "clear ";
      public void UpdateFragment() => Log += "update ";
    }

    /// <summary>
    /// Writes "second" as an ordinary line and "first" as a prioritized one, so the output order
    /// shows which kind goes first.
    /// </summary>
    private class Describer : MonoBehaviour, IEntityStateDescriber, IEntityPrioritizedStateDescriber
    {
      public void DescribeEntityState(StringBuilder text) => text.AppendLine("second");
      public void DescribeEntityPrioritizedState(StringBuilder text) => text.AppendLine("first");
    }
  }
}
