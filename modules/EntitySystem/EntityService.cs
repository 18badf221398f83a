/*
 * Creates and deletes entities and keeps the list of live ones. Instantiate builds the prefab
 * inactive and stamps an EntityComponent with the id. It then lets each template module add
 * decorators, injects, runs the decorators' initializers and activates the object. After that it
 * calls the optional callback and the pre-initialize and initialize hooks, and only then lists the
 * entity. Delete runs the delete hooks, marks the component Deleted, unlists it and destroys the
 * object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bindito.Unity;
using Timberborn.TemplateSystem;
using UnityEngine;

namespace Timberborn.EntitySystem
{
  public class EntityService
  {
    private readonly IInstantiator _instantiator;
    private readonly IEnumerable<TemplateModule> _templateModules;
    private readonly List<EntityComponent> _entities = new();

    public EntityService(IInstantiator instantiator, IEnumerable<TemplateModule> templateModules)
    {
      _instantiator = instantiator;
      _templateModules = templateModules;
    }

    public IEnumerable<EntityComponent> Entities => _entities;

    /// <summary>
    /// Public creation always uses a new Guid; the internal overload lets callers in this assembly
    /// pass a given id and a callback.
    /// </summary>
    public GameObject Instantiate(GameObject prefab) => Instantiate(prefab, Guid.NewGuid(), null);

    internal GameObject Instantiate(GameObject prefab, Guid entityId, Action<GameObject> beforeInitialization)
    {
      var entity = _instantiator.InstantiateInactive(prefab, null);
      var entityComponent = entity.AddComponent<EntityComponent>();
      entityComponent.EntityId = entityId;
      // ToList makes every module's AddDecorators run now, before injection, so the added
      // decorators are injected along with the rest. The returned actions are kept and run
      // afterwards.
      var initializations = _templateModules.SelectMany(module => module.AddDecorators(entity)).ToList();
      _instantiator.InjectAndActivate(entity, false);
      initializations.ForEach(initialization => initialization());
      entity.SetActive(true);
      // The callback sees an active entity, but it runs before any IPreInitializableEntity or
      // IInitializableEntity hook.
      beforeInitialization?.Invoke(entity);
      foreach (var preInitializableEntity in entity.GetComponents<IPreInitializableEntity>())
      {
        preInitializableEntity.PreInitializeEntity();
      }
      foreach (var initializableEntity in entity.GetComponents<IInitializableEntity>())
      {
        initializableEntity.InitializeEntity();
      }
      // Added last, so Entities never lists an entity whose hooks are still running. An exception
      // in a hook leaves the object alive but unlisted.
      _entities.Add(entityComponent);
      return entity;
    }

    public void Delete(Component component) => Delete(component.gameObject);

    public void Delete(GameObject entity)
    {
      foreach (var deletableEntity in entity.GetComponents<IDeletableEntity>())
      {
        deletableEntity.DeleteEntity();
      }
      var entityComponent = entity.GetComponent<EntityComponent>();
      // Unity's Destroy takes effect only at the end of the frame, so holders of the component can
      // check Deleted until then.
      entityComponent.Deleted = true;
      _entities.Remove(entityComponent);
      UnityEngine.Object.Destroy(entity);
    }
  }
}
