using System.Linq;
using Bindito.Core;

namespace Timberborn.SingletonSystem
{
  public class SingletonLifecycleService
  {
    private readonly IContainer _container;

    public SingletonLifecycleService(IContainer container)
    {
      _container = container;
    }

    public void LoadAll()
    {
      foreach (var singleton in _container.GetSingletons<ILoadableSingleton>().ToList())
      {
        singleton.Load();
      }
      foreach (var singleton in _container.GetSingletons<IPostLoadableSingleton>().ToList())
      {
        singleton.PostLoad();
      }
    }
  }
}
