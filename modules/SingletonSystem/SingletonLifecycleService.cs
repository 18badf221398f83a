/*
 * Runs singleton startup in a fixed order: every Load, then every PostLoad, then
 * NewGameInitializedEvent when the saved game is new. Each pass finishes before the next one
 * begins, so PostLoad may rely on the loaded state of any singleton.
 */
using System.Linq;
using Bindito.Core;
using Timberborn.Persistence;

namespace Timberborn.SingletonSystem
{
  public class SingletonLifecycleService
  {
    private readonly IContainer _container;
    private readonly EventBus _eventBus;
    private readonly SavedGame _savedGame;

    public SingletonLifecycleService(IContainer container, EventBus eventBus, SavedGame savedGame)
    {
      _container = container;
      _eventBus = eventBus;
      _savedGame = savedGame;
    }

    public void LoadAll()
    {
      // Calls a list taken before the loop, so the set of singletons is fixed for the whole pass.
      foreach (var singleton in _container.GetSingletons<ILoadableSingleton>().ToList())
      {
        singleton.Load();
      }
      foreach (var singleton in _container.GetSingletons<IPostLoadableSingleton>().ToList())
      {
        singleton.PostLoad();
      }
      if (_savedGame.IsNewGame)
      {
        _eventBus.Post(new NewGameInitializedEvent());
      }
    }
  }
}
