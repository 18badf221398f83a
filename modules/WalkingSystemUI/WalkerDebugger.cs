/*
 * Draws debug markers for the selected beaver's walking: one at its game object transform, one at
 * its character model pose, one at its path destination and one per path corner. Selection events
 * from the event bus set which walker and model to follow. Each LateUpdate then refreshes the
 * markers when debug mode is on and a beaver is selected, and hides them otherwise. Corner markers
 * are rebuilt only when the destination or corner count changes.
 */
using System.Collections.Generic;
using System.Linq;
using Bindito.Core;
using Timberborn.CharacterModelSystem;
using Timberborn.Characters;
using Timberborn.Common;
using Timberborn.Debugging;
using Timberborn.SelectionSystem;
using Timberborn.SingletonSystem;
using Timberborn.WalkingSystem;
using UnityEngine;

namespace Timberborn.WalkingSystemUI
{
  public class WalkerDebugger : MonoBehaviour
  {
    public GameObject WalkerGameObjectMarker;
    public GameObject WalkerModelMarker;
    public GameObject DestinationMarker;
    public GameObject CornerMarkerPrefab;
    /// <summary>
    /// Instantiated as children of this object; destroyed and cleared on every hide or rebuild.
    /// </summary>
    private readonly List<GameObject> _cornerMarkers = new List<GameObject>();
    private EventBus _eventBus;
    private DebugModeManager _debugModeManager;
    private bool _beaverSelected;
    private Walker _walker;
    private CharacterModel _characterModel;
    /// <summary>
    /// Destination the current path markers were built for; null means none are shown, which forces
    /// a rebuild on the next update.
    /// </summary>
    private Vector3? _destination;

    [Inject]
    public void InjectDependencies(EventBus eventBus, DebugModeManager debugModeManager)
    {
      this._eventBus = eventBus;
      this._debugModeManager = debugModeManager;
    }

    /// <summary>
    /// Uses _eventBus, so InjectDependencies must have run before Awake.
    /// </summary>
    private void Awake() => this._eventBus.Register(this);

    private void LateUpdate()
    {
      if (this._debugModeManager.Enabled && this._beaverSelected)
        this.UpdateMarkers();
      else
        this.HideMarkers();
    }

    [OnEvent]
    public void OnGameObjectSelected(GameObjectSelectedEvent gameObjectSelectedEvent)
    {
      Beaver beaver = gameObjectSelectedEvent.GameObject.GetComponentInParent<Beaver>();
      // Selections with no Beaver above them are ignored, so any previously tracked beaver stays
      // tracked.
      if (!beaver)
        return;
      this.OnBeaverSelected(beaver);
    }

    [OnEvent]
    public void OnGameObjectUnselected(GameObjectUnselectedEvent gameObjectUnselectedEvent)
    {
      this.HideMarkers();
      // With the flag false, LateUpdate keeps hiding markers until another beaver is selected.
      this._beaverSelected = false;
    }

    /// <summary>
    /// With no corners left this falls back to the walker's own position.
    /// </summary>
    private Vector3 Destination => this._walker.PathCorners.IsEmpty() ? this._walker.transform.position : this._walker.PathCorners.Last();

    private void OnBeaverSelected(Beaver beaver)
    {
      this._walker = beaver.GetComponent<Walker>();
      this._characterModel = beaver.GetComponent<CharacterModel>();
      this._beaverSelected = true;
    }

    private void UpdateMarkers()
    {
      this.UpdateBeaverMarker();
      // Beaver markers move every frame, while path markers are rebuilt only when stale.
      if (!this.PathMarkersStale())
        return;
      this.ResetPathMarkers();
    }

    private void UpdateBeaverMarker()
    {
      Transform walkerTransform = this._walker.transform;
      this.WalkerGameObjectMarker.transform.SetPositionAndRotation(walkerTransform.position, walkerTransform.rotation);
      this.WalkerGameObjectMarker.SetActive(true);
      this.WalkerModelMarker.transform.SetPositionAndRotation(this._characterModel.Position, this._characterModel.Rotation);
      this.WalkerModelMarker.SetActive(true);
    }

    private bool PathMarkersStale()
    {
      // Example: with 3 corners, 3 markers and an unchanged last corner, nothing is rebuilt; if
      // PathCorners drops to 2, the counts differ and a rebuild follows.
      return this._destination != this.Destination || this._walker.PathCorners.Count != this._cornerMarkers.Count;
    }

    private void HideMarkers()
    {
      this.WalkerGameObjectMarker.SetActive(false);
      this.WalkerModelMarker.SetActive(false);
      this.DestinationMarker.SetActive(false);
      foreach (GameObject cornerMarker in this._cornerMarkers)
        Object.Destroy(cornerMarker);
      this._cornerMarkers.Clear();
      this._destination = null;
    }

    private void ResetPathMarkers()
    {
      // HideMarkers also nulls _destination, which is why it is reassigned at the end.
      this.HideMarkers();
      this.DestinationMarker.transform.position = this.Destination;
      this.DestinationMarker.SetActive(true);
      foreach (Vector3 pathCorner in this._walker.PathCorners)
        this._cornerMarkers.Add(Object.Instantiate(this.CornerMarkerPrefab, pathCorner, Quaternion.identity, this.transform));
      this._destination = this.Destination;
    }
  }
}
