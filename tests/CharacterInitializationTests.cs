/*
 * Tests what BeaverBehaviorInitializer and related components add to a beaver prefab: executors
 * and root behaviors in a fixed order. An adult is instantiated through EntityService, and a
 * newborn through NewbornSpawner with a Child component. The order is checked by joining the type
 * names of the components from WalkToPositionExecutor onward into one string. The class also
 * checks that a dying beaver is removed from GlobalPopulation.
 */
using System.Linq;
using Example;
using Timberborn.BehaviorSystem;
using Timberborn.CharacterInitialization;
using Timberborn.Characters;
using Timberborn.EntitySystem;
using Timberborn.MortalSystem;
using Timberborn.NeedBehaviorSystem;
using Timberborn.Reproduction;
using UnityEngine;
using Xunit;

namespace Tests
{
  public class CharacterInitializationTests
  {
    /// <summary>
    /// Shared parts of the expected name strings. Each name ends with a space except those in Last,
    /// which closes the string built by string.Join.
    /// </summary>
    private static readonly string Walking = "WalkToPositionExecutor WalkInsideExecutor ApplyEffectExecutor WalkToAccessibleExecutor AnimateExecutor WaitExecutor ";

    private static readonly string Ending = "MortalNeederRootBehavior DieRootBehavior ";

    private static readonly string Last = "NeederRootBehavior SleepNeedBehavior StrandedRootBehavior WanderRootBehavior";

    [Fact]
    public void AdultGetsExecutorsAndBehaviorsInOrder()
    {
      var beaver = GameScene.Start().Get<EntityService>().Instantiate(Prefab());
      // An adult gets the work executors, the worker and nutrient-carrying behaviors, and two
      // NeederRootBehavior entries.
      Assert.Equal(Walking + "WorkExecutor ProduceExecutor PlantExecutor WalkToReservableExecutor RemoveYieldExecutor BuildExecutor DemolishExecutor "
                   + "DeadRootBehavior CarryRootBehavior NeederRootBehavior " + Ending + "WorkerRootBehavior BringNutrientRootBehavior " + Last,
                   Added(beaver));
      var needers = beaver.GetComponent<BehaviorManager>().RootBehaviors.OfType<NeederRootBehavior>();
      // The first NeederRootBehavior handles critical needs only, and the second handles all
      // needs.
      Assert.Equal(new[] { true, false }, needers.Select(needer => needer.NeedsInCriticalStateOnly));
    }

    [Fact]
    public void NewbornChildGetsChildBehaviorAndNoWork()
    {
      var child = GameScene.Start().Get<NewbornSpawner>().Spawn(Prefab(typeof(Child)));
      // A child gets ChildRootBehavior after DeadRootBehavior, and no work executors or worker
      // behaviors.
      Assert.Equal(Walking + "DeadRootBehavior ChildRootBehavior CarryRootBehavior NeederRootBehavior " + Ending + Last, Added(child));
    }

    [Fact]
    public void DyingBeaverLeavesPopulation()
    {
      var scene = GameScene.Start();
      var beaver = scene.Get<EntityService>().Instantiate(Prefab());
      Assert.Equal(1, scene.Get<GlobalPopulation>().NumberOfBeavers);
      // Dying must lower the population count from 1 back to 0.
      beaver.GetComponent<DieRootBehavior>().Die();
      Assert.Equal(0, scene.Get<GlobalPopulation>().NumberOfBeavers);
    }

    /// <summary>
    /// Skips every component before the first WalkToPositionExecutor, including the prefab's own
    /// ones, so only the added components are named.
    /// </summary>
    private static string Added(GameObject beaver) => string.Join(" ", beaver.GetComponents<MonoBehaviour>()
      .SkipWhile(component => component is not Timberborn.WalkingSystem.WalkToPositionExecutor).Select(component => component.GetType().Name));

    /// <summary>
    /// Extra types come first and the four beaver components after them, so the extras stay outside
    /// the compared names.
    /// </summary>
    private static GameObject Prefab(params System.Type[] extra) => BlockSystemTests.Prefab(extra.Concat(new[]
      { typeof(Beaver), typeof(BehaviorManager), typeof(NeedBehaviorPicker), typeof(BeaverBehaviorInitializer) }).ToArray());
  }
}
