/*
 * On entity initialization, activates random block object variants on this object and then raises
 * ModelUpdated, so subscribers see the model that was already chosen. Handlers must be attached
 * before InitializeEntity runs to receive the event.
 */
using System;
using Bindito.Core;
using Timberborn.BlockSystem;
using Timberborn.EntitySystem;
using UnityEngine;

namespace Timberborn.Ruins
{
  public class RuinModelUpdater : MonoBehaviour, IInitializableEntity
  {
    private BlockObjectVariantService _blockObjectVariantService;

    public event EventHandler ModelUpdated;

    [Inject]
    public void InjectDependencies(BlockObjectVariantService blockObjectVariantService)
    {
      _blockObjectVariantService = blockObjectVariantService;
    }

    public void InitializeEntity()
    {
      _blockObjectVariantService.ActivateRandomVariants(gameObject);
      ModelUpdated?.Invoke(this, EventArgs.Empty);
    }
  }
}
