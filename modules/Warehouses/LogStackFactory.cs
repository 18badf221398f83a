/*
 * Builds log stacks: for each stack it places one model instance per prefab under the given parent
 * and wraps them in a LogStackVisualizer. It then returns a LogStack whose capacity is the number
 * of levels times the number of prefabs.
 */
using System.Linq;
using Bindito.Core;
using Timberborn.PrefabOptimization;
using UnityEngine;

namespace Timberborn.Warehouses
{
  public class LogStackFactory : MonoBehaviour
  {
    // We need to use fields here for animator object editing
    public float LevelHeight;
    public int NumberOfLevels;
    public GameObject[] LogStackModelPrefabs;

    private static readonly float ScaleFactor = 1.25f;
    private static readonly Vector3 Scale = new(ScaleFactor, ScaleFactor, ScaleFactor);
    private OptimizedPrefabInstantiator _optimizedPrefabInstantiator;

    [Inject]
    public void InjectDependencies(OptimizedPrefabInstantiator optimizedPrefabInstantiator)
    {
      _optimizedPrefabInstantiator = optimizedPrefabInstantiator;
    }

    public LogStack Create(Transform parent, Vector3 localPosition, float rotationAngle)
    {
      // Example: four levels with three prefabs gives twelve logs per stack.
      int maxNumberOfLogs = NumberOfLevels * LogStackModelPrefabs.Length;
      return new LogStack(CreateModels(parent, localPosition, rotationAngle), maxNumberOfLogs);
    }

    private LogStackVisualizer CreateModels(Transform parent, Vector3 localPosition, float rotationAngle)
    {
      // Adds the parent's world position to the offset to get the world-space centre at which the
      // visualizer places its models.
      Vector3 stackCenter = localPosition + parent.transform.position;
      // The level height is scaled by the same 1.25 as the models, so the spacing between levels
      // grows with the models.
      return new LogStackVisualizer(
        LogStackModelPrefabs.Select(modelPrefab => _optimizedPrefabInstantiator.Instantiate(modelPrefab, parent)),
        stackCenter,
        Scale,
        rotationAngle,
        LevelHeight * ScaleFactor,
        NumberOfLevels
      );
    }
  }
}
