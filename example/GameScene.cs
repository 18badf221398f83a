/*
 * Boots a headless game scene and drives its frames. Start first resets EngineLoop. It then
 * creates every concrete configurator in the assembly that holds Ticker, sorted by full name, and
 * adds a SceneConfigurator for the caller's options last. All of them go into one Bindito
 * container. Start then loads all singletons, attaches a TickerUpdater and switches on an
 * exception panel. After that, RunFrames advances EngineLoop and Get reads services out of the
 * same container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Bindito.Core;
using Bindito.Unity;
using Timberborn.Core;
using Timberborn.ErrorReportingUI;
using Timberborn.MapEditorSceneTickSystem;
using Timberborn.MasterSceneLoading;
using Timberborn.Persistence;
using Timberborn.SceneLoading;
using Timberborn.SingletonSystem;
using Timberborn.TickSystem;
using UnityEngine;

namespace Example
{
  public class GameScene
  {
    public IContainer Container { get; }

    private GameScene(IContainer container)
    {
      Container = container;
    }

    public static GameScene Start(SceneOptions options = null)
    {
      // A null argument means default options: not map editor, no saved game, no scene parameters
      // and no extra bindings.
      options ??= new SceneOptions();
      EngineLoop.Reset();
      // CreateConfigurators is a lazy iterator that creates GameObjects as it runs, so ToList
      // makes it run exactly once; the configurators searched below are then the same instances
      // handed to the container.
      var configurators = CreateConfigurators(options).Append(new SceneConfigurator(options)).ToList();
      var container = Bindito.Core.Container.Create(configurators);
      // Singletons are loaded before TickerUpdater is added, so all of them are loaded before any
      // frame runs.
      container.GetInstance<SingletonLifecycleService>().LoadAll();
      var instantiator = container.GetInstance<IInstantiator>();
      instantiator.AddComponent<TickerUpdater>(new GameObject(nameof(TickerUpdater)));
      // Single throws unless exactly one ErrorReportingUIConfigurator was scanned.
      var errorReportingUI = configurators.OfType<ErrorReportingUIConfigurator>().Single();
      // ScenePrefabs gave this prefab an ExceptionInfoShower and left it inactive, so the copy is
      // switched on below.
      var shower = instantiator.Instantiate(errorReportingUI.Prefab, errorReportingUI.transform).GetComponent<ExceptionInfoShower>();
      shower.gameObject.SetActive(true);
      return new GameScene(container) { ExceptionInfoShower = shower };
    }

    public ExceptionInfoShower ExceptionInfoShower { get; private init; }

    public T Get<T>() => Container.GetInstance<T>();

    /// <summary>
    /// Runs count frames of deltaTime seconds each; a count of zero or less runs none.
    /// </summary>
    public void RunFrames(int count, float deltaTime = 0.1f)
    {
      for (var frame = 0; frame < count; frame++)
      {
        EngineLoop.RunFrame(deltaTime);
      }
    }

    /// <summary>
    /// Exactly one tick-system configurator is left out: the game scene one in map editor mode, the
    /// map editor one otherwise.
    /// </summary>
    private static IEnumerable<IConfigurator> CreateConfigurators(SceneOptions options)
    {
      var skipped = options.MapEditor ? typeof(GameSceneTickSystemConfigurator) : typeof(MapEditorSceneTickSystemConfigurator);
      // Ordinal ordering by full name gives the same configurator order on every run.
      var types = typeof(Ticker).Assembly.GetTypes()
          .Where(type => typeof(IConfigurator).IsAssignableFrom(type) && !type.IsAbstract && type != skipped)
          .OrderBy(type => type.FullName, StringComparer.Ordinal);
      foreach (var type in types)
      {
        // Plain configurators are built by Activator, whose true argument allows non-public
        // constructors; MonoBehaviour configurators need a GameObject of their own.
        if (!typeof(MonoBehaviour).IsAssignableFrom(type))
        {
          yield return (IConfigurator) Activator.CreateInstance(type, true);
          continue;
        }
        var configurator = new GameObject(type.Name).AddComponent(type);
        // Prefab configurators get a generated prefab from ScenePrefabs before they are yielded.
        if (configurator is PrefabConfigurator prefabConfigurator)
        {
          prefabConfigurator.Prefab = ScenePrefabs.Create(type);
        }
        yield return (IConfigurator) configurator;
      }
    }

    /// <summary>
    /// Binds the per-scene values: map editor mode, saved game, scene loader parameters, then any
    /// caller bindings.
    /// </summary>
    private class SceneConfigurator : IConfigurator
    {
      private readonly SceneOptions _options;

      public SceneConfigurator(SceneOptions options)
      {
        _options = options;
      }

      public void Configure(IContainerDefinition containerDefinition)
      {
        containerDefinition.Bind<MapEditorMode>().ToInstance(new MapEditorMode(_options.MapEditor));
        containerDefinition.Bind<SavedGame>().ToInstance(new SavedGame(_options.SavedGame));
        // Without explicit parameters, master scene parameters are built whose first argument is
        // true exactly when no saved game name is given.
        containerDefinition.Bind<SceneLoader>().ToInstance(new SceneLoader(_options.SceneParameters
            ?? new MasterSceneParameters(_options.SavedGame == null, NewGameConfigurations.Default())));
        // Caller bindings run after the built-in ones; a null delegate adds none.
        _options.Bindings?.Invoke(containerDefinition);
      }
    }
  }
}
