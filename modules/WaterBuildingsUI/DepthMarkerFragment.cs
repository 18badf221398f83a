/*
 * Shows a depth marker's current and highest water levels in the entity panel, with a button that
 * resets the highest level. InitializeFragment builds the panel once and starts it hidden.
 * ShowFragment binds the selected entity's DepthMarker, and UpdateFragment shows the panel only
 * while that marker exists and is enabled. ClearFragment unbinds the marker and hides the panel.
 */
using JetBrains.Annotations;
using Timberborn.CoreUIT;
using Timberborn.EntityPanelSystem;
using Timberborn.Localization;
using Timberborn.WaterBuildings;
using UnityEngine;
using UnityEngine.UIElements;

namespace Timberborn.WaterBuildingsUI
{
  [UsedImplicitly]
  internal class DepthMarkerFragment : IEntityPanelFragment
  {
    private static readonly string WaterLevelLocKey = "Building.DepthMarker.WaterLevel";

    private static readonly string HighestWaterLevelLocKey = "Building.DepthMarker.HighestWaterLevel";

    private readonly VisualElementLoader _visualElementLoader;

    private readonly ILoc _loc;

    private Label _waterLevelLabel;

    private Label _highestWaterLevelLabel;

    private DepthMarker _depthMarker;

    private VisualElement _root;

    public DepthMarkerFragment(VisualElementLoader visualElementLoader, ILoc loc)
    {
      _visualElementLoader = visualElementLoader;
      _loc = loc;
    }

    public VisualElement InitializeFragment()
    {
      _root = _visualElementLoader.LoadVisualElement("Master/EntityPanel/DepthMarkerFragment");
      // The lambda reads _depthMarker when the button is clicked, so it always acts on the
      // currently bound marker.
      _root.Q<Button>("ResetHighestWaterLevelButton").clicked += () => _depthMarker.ResetHighestWaterLevel();
      _root.ToggleDisplayStyle(false);
      _waterLevelLabel = _root.Q<Label>("WaterLevelLabel");
      _highestWaterLevelLabel = _root.Q<Label>("HighestWaterLevelLabel");
      return _root;
    }

    public void ShowFragment(GameObject entity)
    {
      // GetComponent yields null when the entity has no DepthMarker, which keeps UpdateFragment on
      // its hidden branch.
      _depthMarker = entity.GetComponent<DepthMarker>();
    }

    public void ClearFragment()
    {
      _depthMarker = null;
      _root.ToggleDisplayStyle(false);
    }

    public void UpdateFragment()
    {
      // Unity's bool conversion also treats a destroyed component as false.
      if (_depthMarker && _depthMarker.enabled)
      {
        _root.ToggleDisplayStyle(true);
        // The "0.00" format rounds to two decimals, so 1.456 shows as 1.46.
        _waterLevelLabel.text = _loc.T(WaterLevelLocKey, _depthMarker.WaterLevel.ToString("0.00"));
        _highestWaterLevelLabel.text = _loc.T(HighestWaterLevelLocKey, _depthMarker.HighestWaterLevel.ToString("0.00"));
      }
      else
      {
        _root.ToggleDisplayStyle(false);
      }
    }
  }
}
