/*
 * Sets up a beaver's behavior at Awake: the object counts as an adult unless it has a Child
 * component, and that flag decides which executor components are added and which root behaviors
 * are registered on its BehaviorManager. Executors are added through the injected instantiator, so
 * InjectDependencies has to have run before Awake. Children get only the movement, effect,
 * animation and wait executors plus a ChildRootBehavior. Adults also get the work, production,
 * planting, yield, build and demolish executors and the worker and nutrient behaviors.
 */
using System.Runtime.CompilerServices;
using Bindito.Core;
using Bindito.Unity;
using Timberborn.BehaviorSystem;
using Timberborn.Carrying;
using Timberborn.Characters;
using Timberborn.CharacterModelSystem;
using Timberborn.ConstructionSites;
using Timberborn.DeathSystem;
using Timberborn.Demolishing;
using Timberborn.MortalSystem;
using Timberborn.NeedBehaviorSystem;
using Timberborn.Planting;
using Timberborn.Reproduction;
using Timberborn.ReservableSystem;
using Timberborn.SleepSystem;
using Timberborn.Wandering;
using Timberborn.WalkingSystem;
using Timberborn.Workshops;
using Timberborn.WorkSystem;
using Timberborn.Yielding;
using UnityEngine;

namespace Timberborn.CharacterInitialization;

public class BeaverBehaviorInitializer : MonoBehaviour
{
	private IInstantiator _instantiator;

	[Inject]
	public void InjectDependencies(IInstantiator instantiator)
	{
		_instantiator = instantiator;
	}

	private void Awake()
	{
		// GetComponent returns null when there is no Child, and Unity's bool conversion turns that
		// into isAdult = true.
		bool isAdult = !GetComponent<Child>();
		InitializeExecutors(isAdult);
		InitializeBehaviors(isAdult);
	}

	private void InitializeExecutors(bool isAdult)
	{
		AddExecutor<WalkToPositionExecutor>();
		AddExecutor<WalkInsideExecutor>();
		AddExecutor<ApplyEffectExecutor>();
		AddExecutor<WalkToAccessibleExecutor>();
		AddExecutor<AnimateExecutor>();
		AddExecutor<WaitExecutor>();
		if (isAdult)
		{
			AddExecutor<WorkExecutor>();
			AddExecutor<ProduceExecutor>();
			AddExecutor<PlantExecutor>();
			AddExecutor<WalkToReservableExecutor>();
			AddExecutor<RemoveYieldExecutor>();
			AddExecutor<BuildExecutor>();
			AddExecutor<DemolishExecutor>();
		}
	}

	private void AddExecutor<T>() where T : MonoBehaviour, IExecutor
	{
		_instantiator.AddComponent<T>(gameObject);
	}

	private void InitializeBehaviors(bool isAdult)
	{
		BehaviorManager behaviorManager = GetComponent<BehaviorManager>();
		NeedBehaviorPicker needBehaviorPicker = GetComponent<NeedBehaviorPicker>();
		// Root behaviors are registered in the written sequence. NeederRootBehavior is added
		// twice, first limited to critical needs and later for all needs, with the adult work
		// behaviors between the two.
		behaviorManager.AddRootBehavior<DeadRootBehavior>();
		if (!isAdult)
		{
			behaviorManager.AddRootBehavior<ChildRootBehavior>();
		}
		behaviorManager.AddRootBehavior<CarryRootBehavior>();
		AddNeederRootBehavior(behaviorManager, criticalNeedsOnly: true);
		behaviorManager.AddRootBehavior<MortalNeederRootBehavior>();
		behaviorManager.AddRootBehavior<DieRootBehavior>();
		if (isAdult)
		{
			behaviorManager.AddRootBehavior<WorkerRootBehavior>();
			behaviorManager.AddRootBehavior<BringNutrientRootBehavior>();
		}
		AddNeederRootBehavior(behaviorManager, criticalNeedsOnly: false);
		needBehaviorPicker.InitializeEssentialNeedBehavior<SleepNeedBehavior>();
		behaviorManager.AddRootBehavior<StrandedRootBehavior>();
		behaviorManager.AddRootBehavior<WanderRootBehavior>();
	}

	private static void AddNeederRootBehavior(BehaviorManager behaviorManager, bool criticalNeedsOnly)
	{
		NeederRootBehavior neederRootBehavior = behaviorManager.AddRootBehavior<NeederRootBehavior>();
		// This flag is what tells the two NeederRootBehavior instances apart.
		neederRootBehavior.NeedsInCriticalStateOnly = criticalNeedsOnly;
	}
}
