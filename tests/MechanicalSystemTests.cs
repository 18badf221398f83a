/*
 * Tests battery controllers, power sums in a mechanical graph, and copying of transput
 * specifications. Battery builds an unfinished battery of a given capacity by setting _capacity
 * directly. Node builds a graph node from output and input power values.
 */
using System.Linq;
using Example;
using Timberborn.BlockSystem;
using Timberborn.BuildingsBlocking;
using Timberborn.Coordinates;
using Timberborn.MechanicalSystem;
using UnityEngine;
using Xunit;

namespace Tests
{
  public class MechanicalSystemTests
  {
    [Fact]
    public void BatteryControllerRunsWhenFinishedAndNotPausedAndReportsCharge()
    {
      var scene = GameScene.Start();
      var factory = scene.Get<BlockObjectFactory>();
      var controller = Battery(factory, 10);
      // Operational needs a finished block object and no pause; a freshly made unfinished battery
      // has neither condition met.
      Assert.False(controller.Operational);
      controller.GetComponent<BlockObject>().MarkAsFinished();
      Assert.True(controller.Operational);
      controller.GetComponent<PausableBuilding>().Pause();
      Assert.False(controller.Operational);

      // A charge of 4 against capacity 10 gives a normalized charge of 0.4.
      controller.ModifyCharge(4);
      Assert.Equal((4f, 0.4f, true, true), (controller.Charge, controller.NormalizedCharge, controller.HasCharge, controller.IsNotFullyCharged));
      // 4 + 5.99995 = 9.99995 already counts as full, so the full check tolerates a tiny shortfall
      // below capacity.
      controller.ModifyCharge(5.99995f);
      Assert.False(controller.IsNotFullyCharged);
      // Charge is held to the range 0 to capacity: +100 stops at 10 and −100 stops at 0.
      controller.ModifyCharge(100);
      Assert.Equal(10f, controller.Charge);
      controller.ModifyCharge(-100);
      Assert.False(controller.HasCharge);
      // A zero-capacity battery reports a normalized charge of 0.
      Assert.Equal(0f, Battery(factory, 0).NormalizedCharge);
      // An added FinishedBlockObject makes the battery operational even though it was created
      // unfinished.
      Assert.True(Battery(factory, 1, typeof(FinishedBlockObject)).Operational);
    }

    [Fact]
    public void GraphPowerSumsNodesAndCapsEfficiency()
    {
      GameScene.Start();
      // The graph is built directly; the scene is started only for its setup.
      var graph = new MechanicalGraph();
      graph.AddNode(Node(0, 0));
      // A graph with no input demand reports full efficiency.
      Assert.Equal(1f, graph.Power.PowerEfficiency);
      graph.AddNode(Node(30, 0));
      graph.AddNode(Node(0, 60));
      // 30 output over 60 input gives 0.5; adding 60 more output makes 90 over 60, which is capped
      // at 1.
      Assert.Equal((30, 60, 0.5f), (graph.Power.PowerOutputSum, graph.Power.PowerInputSum, graph.Power.PowerEfficiency));
      graph.AddNode(Node(60, 0));
      Assert.Equal(1f, graph.Power.PowerEfficiency);
      // Removing the fourth node (output 60) returns the power to 30 over 60, or 0.5.
      Assert.Equal(0.5f, graph.Power.RemoveNode(graph.Nodes[3]).PowerEfficiency);
    }

    [Fact]
    public void TransputProviderHandsOutSpecificationsCopiedOnAwake()
    {
      GameScene.Start();
      var provider = BlockSystemTests.Prefab(typeof(TransputSpecificationsProvider)).GetComponent<TransputSpecificationsProvider>();
      var specification = new TransputSpecification(Vector3Int.one, Direction3D.Top);
      provider.TransputSpecifications = new[] { specification };
      // Before the object is activated, the provider still returns a default array.
      Assert.True(provider.GetTransputSpecifications().IsDefault);
      provider.gameObject.SetActive(true);
      // Overwriting the source array after activation must not affect what the provider hands out.
      provider.TransputSpecifications[0] = null;
      Assert.Equal(new[] { specification }, provider.GetTransputSpecifications().ToArray());
    }

    private static BatteryController Battery(BlockObjectFactory factory, int capacity, params System.Type[] more)
    {
      var prefab = BlockSystemTests.BlockPrefab(more.Prepend(typeof(Battery)).Prepend(typeof(PausableBuilding)).Append(typeof(BatteryController)).ToArray());
      BlockSystemTests.Set(prefab.GetComponent<Battery>(), "_capacity", capacity);
      return factory.CreateUnfinished(prefab, Vector3Int.zero, Orientation.Cw0).GetComponent<BatteryController>();
    }

    private static MechanicalNode Node(int output, int input)
    {
      var gameObject = new GameObject();
      var specification = gameObject.AddComponent<MechanicalNodeSpecification>();
      (specification.PowerOutput, specification.PowerInput) = (output, input);
      return gameObject.AddComponent<MechanicalNode>();
    }
  }
}
