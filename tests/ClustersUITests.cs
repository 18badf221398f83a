/*
 * Checks cluster highlighting. Selecting or previewing a ClusterElement highlights the adjacent
 * elements of its cluster in the cluster-selection colour and clears them when the selection or
 * preview goes. Each test lines elements up along x at y 0 with Create, so an empty cell in x
 * separates clusters. AssertHighlighted compares the highlighter's primary highlight set with the
 * expected objects. The preview test also tracks the tool panel's cluster element section, which
 * shows only while the preview has neighbours to highlight.
 */
using System.Linq;
using Example;
using Timberborn.BlockSystem;
using Timberborn.Clusters;
using Timberborn.ConstructibleSystem;
using Timberborn.Coordinates;
using Timberborn.CoreUIT;
using Timberborn.SelectionSystem;
using Timberborn.ToolPanelSystem;
using UnityEngine;
using UnityEngine.UIElements;
using Xunit;

namespace Tests
{
  public class ClustersUITests
  {
    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets its own scene and prefab.
    /// </summary>
    private readonly GameScene _scene = GameScene.Start();
    private readonly BlockObject _prefab = BlockSystemTests.BlockPrefab(typeof(ClusterElement), typeof(Constructible));

    [Fact]
    public void SelectionHighlightsRestOfActiveClusterUntilUnselected()
    {
      // c is unfinished, and far is cut off from the others by the empty cell at x 3.
      GameObject a = Create(0), b = Create(1), c = Create(2, false), far = Create(4);
      var selection = _scene.Get<SelectionManager>();
      selection.Select(a);
      // Neither the selected element itself nor the unfinished c is highlighted.
      AssertHighlighted(b);
      Assert.Equal(_scene.Get<Colors>().ClusterSelection, _scene.Get<Highlighter>().PrimaryHighlights[b]);
      selection.Select(far);
      AssertHighlighted();
      selection.Select(c);
      // Selecting the unfinished c highlights the finished a and b next to it.
      AssertHighlighted(a, b);
      selection.Unselect();
      AssertHighlighted();
    }

    [Fact]
    public void PreviewHighlightsUnfinishedNeighborClustersAndShowsPanelWhileItHasSome()
    {
      GameObject a = Create(0, false), b = Create(1);
      var panel = _scene.Get<ToolPanel>().Root.Q("ClusterElementPanel").parent;
      // Builds a preview at x rather than a placed element.
      Preview Preview(int x) => _scene.Get<BlockObjectFactory>().CreatePreview(_prefab, new Vector3Int(x, 0, 0), Orientation.Cw0).GetComponent<Preview>();
      var near = Preview(2);
      Assert.Equal(DisplayStyle.None, panel.style.display.value);
      near.Show(true);
      AssertHighlighted(a, b);
      Assert.Equal(DisplayStyle.Flex, panel.style.display.value);
      // A preview at x 5 has no neighbours, so it clears both the highlight and the panel.
      Preview(5).Show(true);
      AssertHighlighted();
      Assert.Equal(DisplayStyle.None, panel.style.display.value);
      near.Show(true);
      // Hiding the preview hides the panel again.
      near.Hide();
      Assert.Equal(DisplayStyle.None, panel.style.display.value);
    }

    [Fact]
    public void FinishingElementRedrawsHighlightFromItsFinishedCluster()
    {
      GameObject a = Create(0), b = Create(1, false), c = Create(2);
      _scene.Get<SelectionManager>().Select(a);
      // The unfinished b sits between a and c, so a has no finished neighbour.
      AssertHighlighted();
      b.GetComponent<BlockObject>().MarkAsFinished();
      // Finishing b joins it to c and redraws the highlight, still leaving out the selected a.
      AssertHighlighted(b, c);
    }

    private GameObject Create(int x, bool finished = true)
    {
      var factory = _scene.Get<BlockObjectFactory>();
      var coordinates = new Vector3Int(x, 0, 0);
      return finished ? factory.Create(_prefab, coordinates, Orientation.Cw0) : factory.CreateUnfinished(_prefab, coordinates, Orientation.Cw0);
    }

    /// <summary>
    /// With no arguments, this asserts that nothing is highlighted.
    /// </summary>
    private void AssertHighlighted(params GameObject[] expected) =>
      Assert.True(_scene.Get<Highlighter>().PrimaryHighlights.Keys.ToHashSet().SetEquals(expected));
  }
}
