/*
 * Holds the science point total and persists it as an integer under a fixed singleton key. Load
 * reads it only when a saved section exists; otherwise the total stays 0. Save always writes it,
 * and AddPoints changes it between the two.
 */
using Timberborn.Persistence;
using Timberborn.SingletonSystem;

namespace Timberborn.ScienceSystem
{
  public class ScienceService : ISaveableSingleton, ILoadableSingleton
  {
    /// <summary>
    /// These names become JSON property names in the save, so renaming them stops existing saves
    /// from loading their points.
    /// </summary>
    private static readonly SingletonKey ScienceServiceKey = new("ScienceService");
    private static readonly PropertyKey<int> SciencePointsKey = new("SciencePoints");

    private readonly ISingletonLoader _singletonLoader;

    public int SciencePoints { get; private set; }

    public ScienceService(ISingletonLoader singletonLoader)
    {
      _singletonLoader = singletonLoader;
    }

    public void Load()
    {
      if (_singletonLoader.HasSingleton(ScienceServiceKey))
      {
        SciencePoints = _singletonLoader.GetSingleton(ScienceServiceKey).Get(SciencePointsKey);
      }
    }

    public void Save(ISingletonSaver singletonSaver) =>
      singletonSaver.GetSingleton(ScienceServiceKey).Set(SciencePointsKey, SciencePoints);

    public void AddPoints(int points) => SciencePoints += points;
  }
}
