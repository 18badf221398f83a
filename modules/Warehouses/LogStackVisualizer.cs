/*
 * Draws a stack of logs by hiding every model and then showing just one of them, chosen by the log
 * count. The number of filled levels sets how far that model sits below the stack centre and
 * whether it gets an extra 90-degree turn. Nothing is shown for zero logs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Timberborn.Warehouses
{
  public class LogStackVisualizer
  {
    private readonly GameObject[] _models;
    private readonly Vector3 _stackCenter;
    private readonly Vector3 _scale;
    private readonly float _levelHeight;
    private readonly int _numberOfLevels;
    private readonly float _baseRotationAngle;

    public LogStackVisualizer(IEnumerable<GameObject> models, Vector3 stackCenter, Vector3 scale, float baseRotationAngle, float levelHeight, int numberOfLevels)
    {
      _models = models.ToArray();
      _stackCenter = stackCenter;
      _scale = scale;
      _levelHeight = levelHeight;
      _numberOfLevels = numberOfLevels;
      _baseRotationAngle = baseRotationAngle;

      // Starts with every model hidden.
      Update(0);
    }

    public void Update(int numberOfLogs)
    {
      HideAllModels();
      ShowModel(numberOfLogs);
    }

    private int LogsPerLevel => _models.Length;

    private void HideAllModels()
    {
      foreach (GameObject model in _models)
      {
        model.SetActive(false);
      }
    }

    private void ShowModel(int numberOfLogs)
    {
      if (numberOfLogs > 0)
      {
        GameObject visibleModel = Model(numberOfLogs);
        // Example: with three models per level and four logs, ceil(4/3) gives 2 levels and 4 % 3
        // picks model index 1; six logs give 2 levels and index 0.
        int visibleLevels = Mathf.CeilToInt((float)numberOfLogs / LogsPerLevel);
        visibleModel.transform.position = Position(visibleLevels);
        visibleModel.transform.rotation = Rotation(visibleLevels);
        visibleModel.transform.localScale = _scale;
        visibleModel.SetActive(true);
      }
    }

    private GameObject Model(int numberOfLogs)
    {
      int index = numberOfLogs % LogsPerLevel;
      return _models[index];
    }

    private Vector3 Position(int visibleLevels)
    {
      // A full stack sits at the centre, and each empty level lowers the model by one level
      // height; with four levels and two shown, it drops by two heights.
      int emptyLevels = _numberOfLevels - visibleLevels;
      Vector3 offset = new(0, emptyLevels * _levelHeight, 0);
      return _stackCenter - offset;
    }

    private Quaternion Rotation(int visibleLevels)
    {
      // An odd number of levels adds 90 degrees to the stack's base turn and an even number adds
      // none.
      int rotationOffset = visibleLevels % 2 == 0 ? 0 : 90;
      return Quaternion.AngleAxis(_baseRotationAngle + rotationOffset, Vector3.up);
    }
  }
}
