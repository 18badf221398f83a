/*
 * Merges any number of handed-out toggles into one lit state: the building is lit while at least
 * one toggle is on, and is forced dark at pre-initialization and on entering preview. Each update
 * switches the optional light objects and the material lighting, using the current strength.
 */
using System;
using System.Collections.Generic;
using Bindito.Core;
using Timberborn.BaseComponentSystem;
using Timberborn.BlockSystem;
using Timberborn.Common;
using Timberborn.EntitySystem;
using Timberborn.Rendering;
using UnityEngine;

namespace Timberborn.Buildings
{
  public class BuildingLighting : BaseComponent, IPreInitializableEntity, IPreviewStateListener
  {
    private static readonly float DefaultLightingStrength = 1f;
    private readonly List<BuildingLightToggle> _toggles = new();
    private MaterialColorer _materialColorer;
    private BuildingLightObjects _buildingLightObjects;
    private float _lightingStrength = DefaultLightingStrength;
    private bool _isOn;

    [Inject]
    public void InjectDependencies(MaterialColorer materialColorer) => this._materialColorer = materialColorer;

    public void Awake() => this._buildingLightObjects = this.GetComponentFast<BuildingLightObjects>();

    public void PreInitializeEntity() => this.ToggleLights(false);

    public void OnEnterPreviewState() => this.ToggleLights(false);

    public BuildingLightToggle GetBuildingLightToggle()
    {
      BuildingLightToggle buildingLightToggle = new BuildingLightToggle();
      this._toggles.Add(buildingLightToggle);
      buildingLightToggle.StateChanged += this.OnToggleStateChanged;
      return buildingLightToggle;
    }

    public void SetLightingStrength(float strength)
    {
      // Applied immediately: when the lights are on, the materials are re-lit at the new strength;
      // when they are off, the materials are disabled again.
      this._lightingStrength = strength;
      this.UpdateLights();
    }

    private void OnToggleStateChanged(object sender, EventArgs e)
    {
      // Example: toggle A turns on, so the building lights up; B turns on, no change; A turns off,
      // lights stay on because B is still on.
      bool anyToggleOn = this._toggles.FastAny(toggle => toggle.IsOn);
      if (anyToggleOn == this._isOn)
        return;
      this.ToggleLights(anyToggleOn);
    }

    private void ToggleLights(bool state)
    {
      this._isOn = state;
      this.UpdateLights();
    }

    private void UpdateLights()
    {
      // BuildingLightObjects is optional, so without it only the material lighting changes.
      if (this._buildingLightObjects)
        this._buildingLightObjects.SetActive(this._isOn);
      if (this._isOn)
        this._materialColorer.EnableLighting(this.GameObjectFast, this._lightingStrength);
      else
        this._materialColorer.DisableLighting(this.GameObjectFast);
    }
  }
}
