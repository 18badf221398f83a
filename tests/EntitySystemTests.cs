/*
 * Checks entity creation. It covers prefab lookup by current and backward compatible names,
 * rejection of a name clash, and the order in which decorators, injection and entity lifecycle
 * calls reach a new entity until it is deleted. StartWith is shared with other tests: it starts a
 * scene whose object collection holds one inactive prefab named "Thing" with the given components,
 * plus any extra bindings. Instantiate then creates that prefab by name. CreatePrefab gives each
 * prefab an old name of "Old" plus its name, which the lookup and clash tests rely on.
 */
using System;
using System.Collections.Generic;
using Bindito.Core;
using Example;
using Timberborn.BlockSystem;
using Timberborn.EntitySystem;
using Timberborn.SingletonSystem;
using Timberborn.TemplateSystem;
using Timberborn.TickSystem;
using UnityEngine;
using Xunit;

namespace Tests
{
  public class EntitySystemTests
  {
    /// <summary>
    /// savedGame is passed through to the scene options; the extra bindings run after the prefab
    /// collection is bound.
    /// </summary>
    internal static GameScene StartWith(Type[] components, string savedGame = null, Action<IContainerDefinition> bindings = null) =>
      GameScene.Start(new SceneOptions
      {
        SavedGame = savedGame,
        Bindings = definition =>
        {
          definition.MultiBind<IObjectCollection>().ToInstance(Collection(CreatePrefab("Thing", components)));
          bindings?.Invoke(definition);
        },
      });

    internal static GameObject Instantiate(GameScene scene) =>
      scene.Get<EntityService>().Instantiate(scene.Get<PrefabNameMapper>().GetPrefab("Thing"));

    [Fact]
    public void PrefabsAreFoundByCurrentAndOldNamesAndInstancesTellTheirName()
    {
      var scene = StartWith(Type.EmptyTypes);
      var mapper = scene.Get<PrefabNameMapper>();

      // "OldThing" is the backward compatible name that CreatePrefab sets.
      Assert.Same(mapper.GetPrefab("Thing"), mapper.GetPrefab("OldThing"));
      Assert.Equal("Thing", scene.Get<PrefabNameRetriever>().GetPrefabName(Instantiate(scene)));
      Assert.Throws<PrefabMappingException>(() => mapper.GetPrefab("Other"));
    }

    [Fact]
    public void OldNameEqualToAnotherPrefabsNameThrows()
    {
      // The second prefab's own name, "OldThing", equals the first prefab's old name, so building
      // the name map fails while the scene starts.
      Assert.Throws<PrefabMappingException>(() => GameScene.Start(new SceneOptions
      {
        Bindings = definition => definition.MultiBind<IObjectCollection>()
          .ToInstance(Collection(CreatePrefab("Thing", Type.EmptyTypes), CreatePrefab("OldThing", Type.EmptyTypes))),
      }));
    }

    [Fact]
    public void EntityIsDecoratedInjectedInitializedAndTicksUntilDeleted()
    {
      var scene = StartWith(new[] { typeof(Subject), typeof(Counter) }, bindings: definition =>
        definition.MultiBind<TemplateModule>().ToProvider(() =>
        {
          var builder = new TemplateModule.Builder();
          // Adds a Decorator to any entity that has a Subject and lets DecoratorInitializer set it
          // up.
          builder.AddDedicatedDecorator<Subject, Decorator>(new DecoratorInitializer());
          return builder.Build();
        }).AsSingleton());
      var entity = Instantiate(scene);
      var decorator = entity.GetComponent<Decorator>();
      var counter = entity.GetComponent<Counter>();

      scene.RunFrames(2);
      scene.Get<EntityService>().Delete(entity);
      scene.RunFrames(2);

      // Injection and the dedicated initializer run before Awake, and the entity callbacks follow
      // in order.
      Assert.Equal(new[] { "Inject", "Initialize", "Awake", "PreInitialize", "InitializeEntity", "DeleteEntity" }, decorator.Calls);
      Assert.Same(entity.GetComponent<Subject>(), decorator.Subject);
      // Asserts two ticks over the four frames run, with the deletion after the second frame.
      Assert.Equal(2, counter.Ticks);
      Assert.True(entity.GetComponent<EntityComponent>().Deleted);
      // An entity without a Subject gets no Decorator.
      Assert.Null(scene.Get<EntityService>().Instantiate(new GameObject()).GetComponent<Decorator>());
    }

    internal static GameObject CreatePrefab(string name, Type[] components)
    {
      var prefab = new GameObject(name);
      // Kept inactive, so the prefab's own components never receive Awake or updates.
      prefab.SetActive(false);
      var prefabComponent = prefab.AddComponent<Prefab>();
      prefabComponent.PrefabName = name;
      prefabComponent.BackwardCompatiblePrefabNames = new[] { "Old" + name };
      Array.ForEach(components, component => prefab.AddComponent(component));
      // A BlockObject gets the blocks specification of the shared block prefab.
      if (prefab.GetComponent<BlockObject>() is { } blockObject)
        blockObject.BlocksSpecification = BlockSystemTests.BlockPrefab().BlocksSpecification;
      return prefab;
    }

    internal static ManualObjectCollection Collection(params GameObject[] prefabs)
    {
      var collection = new GameObject("Collection").AddComponent<ManualObjectCollection>();
      // All prefabs go into a single group.
      collection.Groups = new[] { new ManualObjectCollectionGroup { Objects = prefabs } };
      return collection;
    }

    public class Subject : MonoBehaviour
    {
    }

    public class Counter : TickableComponent
    {
      public int Ticks { get; private set; }

      /// <summary>
      /// Increments once for each tick the scene delivers.
      /// </summary>
      public override void Tick() => Ticks++;
    }

    public class Decorator : MonoBehaviour, IPreInitializableEntity, IInitializableEntity, IDeletableEntity
    {
      /// <summary>
      /// Records each callback by name, in the order received.
      /// </summary>
      public List<string> Calls { get; } = new();
      public Subject Subject { get; set; }

      [Inject]
      public void InjectDependencies(EventBus eventBus) => Calls.Add("Inject");

      private void Awake() => Calls.Add("Awake");

      public void PreInitializeEntity() => Calls.Add("PreInitialize");

      public void InitializeEntity() => Calls.Add("InitializeEntity");

      public void DeleteEntity() => Calls.Add("DeleteEntity");
    }

    private class DecoratorInitializer : IDedicatedDecoratorInitializer<Decorator, Subject>
    {
      /// <summary>
      /// Records its own call and hands the Subject to the decorator.
      /// </summary>
      public void Initialize(Decorator decorator, Subject subject)
      {
        decorator.Calls.Add("Initialize");
        decorator.Subject = subject;
      }
    }
  }
}
