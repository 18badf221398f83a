/*
 * Marks an entity as an available builder job and keeps its entry in the shared BuilderJobs
 * registry consistent. It starts disabled; Enable stamps the current play time, registers the job
 * and listens for priority changes, and Disable undoes all three. The registry key is computed
 * from timestamp and priority only when the job is added, so changing either requires removing and
 * re-adding the job. The timestamp is saved only while the job is enabled and is restored after
 * loading.
 */
using System;
using Bindito.Core;
using Timberborn.Persistence;
using Timberborn.PrioritySystem;
using Timberborn.TimeSystem;
using UnityEngine;

namespace Timberborn.BuilderHubSystem {
  // Keep in mind that IPersistentEntity might be present but disabled here.
  // We choose to do that because we might need to pause and continue the job.
  public class BuilderJob : MonoBehaviour, IPersistentEntity, IPostInitializableLoadedEntity {
    private static readonly ComponentKey BuilderJobKey = new(nameof(BuilderJob));
    private static readonly PropertyKey<float> TimestampKey = new("Timestamp");

    public IJobStarter JobStarter { get; private set; }
    public float Timestamp { get; private set; }

    private BuilderJobs _builderJobs;
    private PlayTimeService _playTimeService;
    private Prioritizable _prioritizable;
    private float _loadedTimestamp;

    [Inject]
    public void InjectDependencies(BuilderJobs builderJobs, PlayTimeService playTimeService) {
      _builderJobs = builderJobs;
      _playTimeService = playTimeService;
    }

    private void Awake() {
      JobStarter = GetComponent<IJobStarter>();
      _prioritizable = GetComponent<Prioritizable>();
      // Starts out of the registry; only Enable adds it.
      enabled = false;
    }

    public Priority Priority => _prioritizable.Priority;

    public void Enable() {
      // Must come before AddJob, because the registry key reads Timestamp.
      Timestamp = _playTimeService.PlayTime;
      _builderJobs.AddJob(this);
      _prioritizable.PriorityChanged += OnPriorityChanged;
      enabled = true;
    }

    public void Disable() {
      _builderJobs.RemoveJob(this);
      _prioritizable.PriorityChanged -= OnPriorityChanged;
      enabled = false;
    }

    public void Save(IEntitySaver entitySaver) {
      if (enabled) {
        entitySaver.GetComponent(BuilderJobKey).Set(TimestampKey, Timestamp);
      }
    }

    [BackwardCompatible(2021, 3, 17)]
    public void Load(IEntityLoader entityLoader) {
      if (entityLoader.HasComponent(BuilderJobKey)) {
        IObjectLoader objectLoader = entityLoader.GetComponent(BuilderJobKey);
        // Saves without the property load 0, which sorts ahead of every later job of equal
        // priority.
        _loadedTimestamp = objectLoader.Has(TimestampKey)
            ? objectLoader.Get(TimestampKey)
            : 0;
      }
    }

    public void PostInitializeLoadedEntity() {
      // Only Enable sets enabled, and it registered the job under the current play time; re-adding
      // files it under the saved timestamp instead.
      if (enabled) {
        Timestamp = _loadedTimestamp;
        ResetJob();
      }
    }

    private void OnPriorityChanged(object sender, EventArgs e) {
      ResetJob();
    }

    /// <summary>
    /// Re-inserts the job so its key reflects the current priority and timestamp.
    /// </summary>
    private void ResetJob() {
      _builderJobs.RemoveJob(this);
      _builderJobs.AddJob(this);
    }
  }
}
