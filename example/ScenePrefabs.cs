/*
 * Builds an inactive prefab GameObject for a prefab configurator type, named after the type with
 * Prefab appended. For five configurator names it adds one component and fills in its fields or
 * marker children. Any other name gets a bare GameObject.
 */
using System;
using UnityEngine;

namespace Example
{
  public static class ScenePrefabs
  {
    public static GameObject Create(Type configuratorType)
    {
      var prefab = new GameObject(configuratorType.Name + "Prefab");
      // Deactivated at once, so components added below do not awake on the prefab itself, and
      // copies made from it start inactive.
      prefab.SetActive(false);
      // Matches on the simple type name only, so same-named configurators in different namespaces
      // get the same prefab.
      switch (configuratorType.Name)
      {
        case "WaterSystemConfigurator":
        {
          var settings = prefab.AddComponent<Timberborn.WaterSystem.WaterSimulationSettings>();
          settings.WaterFlowSpeed = 1f;
          settings.TimeScale = 1f;
          settings.NormalEvaporationSpeed = 0.001f;
          settings.FastEvaporationDepthThreshold = 0.01f;
          settings.FastEvaporationSpeed = 0.1f;
          break;
        }
        case "WarehousesConfigurator":
        {
          var factory = prefab.AddComponent<Timberborn.Warehouses.LogStackFactory>();
          factory.LevelHeight = 0.2f;
          factory.NumberOfLevels = 4;
          factory.LogStackModelPrefabs = new[] { new GameObject("Log0"), new GameObject("Log1"), new GameObject("Log2") };
          break;
        }
        case "StatusSystemConfigurator":
          prefab.AddComponent<Timberborn.StatusSystem.StatusIconCyclerFactory>();
          break;
        case "WalkingSystemUIConfigurator":
        {
          var debugger = prefab.AddComponent<Timberborn.WalkingSystemUI.WalkerDebugger>();
          // Each marker is a new empty child GameObject made by Child.
          debugger.WalkerGameObjectMarker = Child(prefab, "WalkerGameObjectMarker");
          debugger.WalkerModelMarker = Child(prefab, "WalkerModelMarker");
          debugger.DestinationMarker = Child(prefab, "DestinationMarker");
          debugger.CornerMarkerPrefab = Child(prefab, "CornerMarker");
          break;
        }
        case "ErrorReportingUIConfigurator":
          prefab.AddComponent<Timberborn.ErrorReportingUI.ExceptionInfoShower>().DevModeExceptionPanel =
            new GameObject("DevModeExceptionPanel");
          break;
      }
      return prefab;
    }

    /// <summary>
    /// Returns a new empty GameObject parented to the given one.
    /// </summary>
    private static GameObject Child(GameObject parent, string name)
    {
      var child = new GameObject(name);
      child.transform.SetParent(parent.transform);
      return child;
    }
  }
}
