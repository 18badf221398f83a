/*
 * Builds and caches a sort key from the entity's badge-service name, zero-padding every digit run
 * so names compare numerically as text. The key is computed on first read, then only refreshed
 * through UpdateSortableName, which leaves the old key in place once the entity is deleted.
 */
using System;
using System.Text.RegularExpressions;
using Timberborn.BaseComponentSystem;
using Timberborn.EntitySystem;
using Timberborn.MortalComponents;
using Bindito.Core;

namespace Timberborn.EntityPanelSystem
{
  public class SortableEntity : BaseComponent, IDeadNeededComponent
  {
    private static readonly Regex DigitPatternRegex = new("\\d+");

    private EntityBadgeService _entityBadgeService;
    private EntityComponent _entityComponent;
    private string _sortableName;

    [Inject]
    public void InjectDependencies(EntityBadgeService entityBadgeService)
    {
      _entityBadgeService = entityBadgeService;
    }

    public Guid EntityId => GetEntityComponent().EntityId;

    public string SortableName
    {
      get
      {
        if (_sortableName == null)
        {
          UpdateSortableName();
        }
        return _sortableName;
      }
    }

    public void UpdateSortableName()
    {
      if (!GetEntityComponent().Deleted)
      {
        _sortableName = GetEntityNameWithNumbersPadded();
      }
    }

    // Gets the name of an entity, applies zero padding to all of the numbers within it to make the name sortable
    private string GetEntityNameWithNumbersPadded()
    {
      // Reading the field directly works because UpdateSortableName calls GetEntityComponent
      // first.
      var entityName = _entityBadgeService.GetEntityName(_entityComponent);
      // Example: "Beaver 7" becomes "Beaver 00007"; runs of six or more digits are left unchanged.
      return DigitPatternRegex.Replace(entityName, digit => digit.Value.PadLeft(5, '0'));
    }

    private EntityComponent GetEntityComponent()
    {
      if (_entityComponent == null)
      {
        _entityComponent = GetComponentFast<EntityComponent>();
      }
      return _entityComponent;
    }
  }
}
