/*
 * Shows a stockpile's contents as log piles laid out on a three-by-three grid of stacks. When the
 * building is finished, it subscribes to the Stockpile's inventory, builds the stacks through
 * LogStackFactory and syncs them, and each inventory change syncs them again. Syncing compares the
 * logs already shown with the stock, capped at the stacks' combined capacity. It then adds or
 * removes single logs on randomly picked stacks until the two match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bindito.Core;
using Timberborn.Buildings;
using Timberborn.ConstructibleSystem;
using Timberborn.BlockSystem;
using Timberborn.Common;
using Timberborn.Coordinates;
using Timberborn.InventorySystem;
using UnityEngine;
using Timberborn.PrefabOptimization;

namespace Timberborn.Warehouses
{
  public class LogPileStockpileVisualizer : MonoBehaviour, IFinishedStateListener
  {
    // We need to use fields here for animator object editing
    public Vector3 CenterStackOffset;
    /// <summary>
    /// Grid spacing between neighbouring stacks: the centre stack sits at CenterStackOffset and the
    /// others one step away along x, y or both.
    /// </summary>
    public float XYOffsetPerStack;

    private readonly List<LogStack> _logStacks = new();
    private IRandomNumberGenerator _randomNumberGenerator;
    private LogStackFactory _logStackFactory;
    private BuildingModel _buildingModel;
    private Inventory _inventory;
    /// <summary>
    /// Sum of every stack's MaxNumberOfLogs; the shown count never goes above it, however much the
    /// inventory holds.
    /// </summary>
    private int _maxNumberOfVisualizedLogs;

    [Inject]
    public void InjectDependencies(IRandomNumberGenerator randomNumberGenerator, LogStackFactory logStackFactory)
    {
      _randomNumberGenerator = randomNumberGenerator;
      _logStackFactory = logStackFactory;
    }

    private void Awake()
    {
      _buildingModel = GetComponent<BuildingModel>();
    }

    public void OnEnterFinishedState()
    {
      // Reads the inventory the Stockpile received from its initializer, so that inventory must
      // already be assigned when the building is finished.
      _inventory = gameObject.GetComponent<Stockpile>().Inventory;
      _inventory.InventoryChanged += OnInventoryChanged;
      InitializeLogStacks();
      UpdateLogStacks();
    }

    public void OnExitFinishedState()
    {
      _inventory.InventoryChanged -= OnInventoryChanged;
    }

    private void InitializeLogStacks()
    {
      // Builds nine stacks, with x and y each running over -1, 0 and 1.
      for (int x = -1; x <= 1; x++)
      {
        for (int y = -1; y <= 1; y++)
        {
          InitializeLogStack(x, y);
        }
      }
    }

    private void InitializeLogStack(int x, int y)
    {
      Vector3 localPosition = CenterStackOffset + new Vector3(x, y, 0) * XYOffsetPerStack;
      // The offset is in grid space, so it is first turned by the block's orientation, which lets
      // the layout rotate with the building, and only then converted to world axes.
      Vector3 transformedLocalPosition = CoordinateSystem.GridToWorld(GetComponent<BlockObject>().Orientation.Transform(localPosition));
      // Each stack randomly gets an extra turn of 0 or 90 degrees on top of the per-level turns
      // its visualizer applies.
      float rotationOffset = _randomNumberGenerator.Range(0, 2) == 0 ? 0 : 90;
      LogStack logStack = _logStackFactory.Create(_buildingModel.FinishedModel.transform, transformedLocalPosition, rotationOffset);
      _logStacks.Add(logStack);
      _maxNumberOfVisualizedLogs += logStack.MaxNumberOfLogs;
    }

    private void OnInventoryChanged(object sender, InventoryChangedEventArgs e)
    {
      UpdateLogStacks();
    }

    private void UpdateLogStacks()
    {
      int sumOfLogsOnLogStacks = SumOfLogsOnLogStacks();
      // Example: 40 in stock with room for 36 gives a target of 36; if 30 logs are shown, six are
      // added one at a time.
      int resourcesToVisualize = Math.Min(_inventory.TotalAmountInStock, _maxNumberOfVisualizedLogs);
      if (resourcesToVisualize > sumOfLogsOnLogStacks)
      {
        AddLogsToRandomLogStacks(resourcesToVisualize - sumOfLogsOnLogStacks);
      }
      else if (resourcesToVisualize < sumOfLogsOnLogStacks)
      {
        RemoveLogsFromRandomLogStacks(sumOfLogsOnLogStacks - resourcesToVisualize);
      }
    }

    private void AddLogsToRandomLogStacks(int logsToAdd)
    {
      for (int i = 0; i < logsToAdd; i++)
      {
        AddLogToRandomLogStack();
      }
    }

    private void AddLogToRandomLogStack()
    {
      // A non-full stack always exists here, because the target is capped at the combined capacity
      // and logs are added only while fewer than the target are shown.
      IEnumerable<LogStack> availableLogStacks = _logStacks.Where(stack => !stack.IsFull());
      LogStack randomLogStack = _randomNumberGenerator.GetEnumerableElement(availableLogStacks);
      randomLogStack.AddLog();
    }

    private void RemoveLogsFromRandomLogStacks(int logsToRemove)
    {
      for (int i = 0; i < logsToRemove; i++)
      {
        RemoveLogFromRandomLogStack();
      }
    }

    private void RemoveLogFromRandomLogStack()
    {
      // Removal runs only while more logs are shown than wanted, so at least one stack holds a
      // log.
      IEnumerable<LogStack> availableLogStacks = _logStacks.Where(stack => !stack.IsEmpty());
      LogStack randomLogStack = _randomNumberGenerator.GetEnumerableElement(availableLogStacks);
      randomLogStack.PopLog();
    }

    private int SumOfLogsOnLogStacks()
    {
      int res = 0;
      for (int i = 0; i < _logStacks.Count; i++)
      {
        res += _logStacks[i].CurrentNumberOfLogs;
      }
      return res;
    }
  }
}
