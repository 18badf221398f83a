/*
 * Builds the entity panel UI from every registered EntityPanelModule and drives its fragments
 * through the selection lifecycle. Load gathers the fragments in band order, adds each fragment's
 * element to Root, subscribes to the event bus and creates a GameObject whose EntityPanelUpdater
 * calls UpdateFragments every frame. Selection events show or clear every fragment. The
 * _entitySelected flag keeps per-frame updates off while nothing is selected.
 */
using System.Collections.Generic;
using System.Linq;
using Bindito.Unity;
using Timberborn.SelectionSystem;
using Timberborn.SingletonSystem;
using UnityEngine;
using UnityEngine.UIElements;

namespace Timberborn.EntityPanelSystem
{
  public class EntityPanel : ILoadableSingleton
  {
    private readonly IEnumerable<EntityPanelModule> _entityPanelModules;
    private readonly EventBus _eventBus;
    private readonly IInstantiator _instantiator;
    /// <summary>
    /// Flat list of all fragments in display order; it is filled once in Load and never changed
    /// afterwards.
    /// </summary>
    private readonly List<IEntityPanelFragment> _fragments = new();
    private bool _entitySelected;

    public EntityPanel(IEnumerable<EntityPanelModule> entityPanelModules, EventBus eventBus, IInstantiator instantiator)
    {
      _entityPanelModules = entityPanelModules;
      _eventBus = eventBus;
      _instantiator = instantiator;
    }

    // No engine UI here: the panel keeps its own root element.
    public VisualElement Root { get; } = new VisualElement();

    public void Load()
    {
      // All top fragments of every module come first, then all middle, bottom and footer ones.
      // With modules A and B the order is A.top, B.top, A.middle, B.middle and so on, so within a
      // band the order follows the injected module sequence.
      _fragments.AddRange(_entityPanelModules.SelectMany(module => module.TopFragments)
          .Concat(_entityPanelModules.SelectMany(module => module.MiddleFragments))
          .Concat(_entityPanelModules.SelectMany(module => module.BottomFragments))
          .Concat(_entityPanelModules.SelectMany(module => module.FooterFragments)));
      foreach (IEntityPanelFragment fragment in _fragments)
      {
        Root.Add(fragment.InitializeFragment());
      }
      _eventBus.Register(this);
      // The updater added to this new GameObject is what calls UpdateFragments each frame, so
      // every call to Load adds one more updater.
      _instantiator.AddComponent<EntityPanelUpdater>(new GameObject(nameof(EntityPanel)));
    }

    [OnEvent]
    public void OnGameObjectSelected(GameObjectSelectedEvent gameObjectSelectedEvent)
    {
      _entitySelected = true;
      foreach (IEntityPanelFragment fragment in _fragments)
      {
        fragment.ShowFragment(gameObjectSelectedEvent.GameObject);
      }
    }

    [OnEvent]
    public void OnGameObjectUnselected(GameObjectUnselectedEvent gameObjectUnselectedEvent)
    {
      _entitySelected = false;
      foreach (IEntityPanelFragment fragment in _fragments)
      {
        fragment.ClearFragment();
      }
    }

    /// <summary>
    /// Called every frame by EntityPanelUpdater. It does nothing until a GameObjectSelectedEvent
    /// arrives, and nothing again after the matching unselect event.
    /// </summary>
    public void UpdateFragments()
    {
      if (_entitySelected)
      {
        foreach (IEntityPanelFragment fragment in _fragments)
        {
          fragment.UpdateFragment();
        }
      }
    }
  }
}
