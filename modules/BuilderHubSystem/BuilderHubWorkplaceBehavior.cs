/*
 * Picks the next construction job for a worker at a builder hub. Decide walks the shared
 * registry's keys in order (descending priority, then earlier timestamp). Within each key it tries
 * reachable jobs from nearest to farthest by path distance from this hub, and hands the worker to
 * the first job whose starter does not ask for release. If no job qualifies, the worker is
 * released to idle. One SortedSet is reused as scratch storage across calls and is cleared before
 * each return.
 */
using System.Collections.Generic;
using System.Linq;
using Bindito.Core;
using Timberborn.BehaviorSystem;
using Timberborn.BlockSystem;
using Timberborn.Common;
using Timberborn.EntitySystem;
using Timberborn.Navigation;
using Timberborn.WorkSystem;
using UnityEngine;

namespace Timberborn.BuilderHubSystem {
  public class BuilderHubWorkplaceBehavior : WorkplaceBehavior {

    /// <summary>
    /// Scratch buffer filled by GetReachableDistanceOrdered; Decide enumerates it lazily through
    /// Select, so it is cleared only on the way out.
    /// </summary>
    private readonly SortedSet<SortableJob> _sortedJobs = new();

    private BuilderJobs _builderJobs;
    /// <summary>
    /// The hub's own Accessible, cached in Awake; every path search starts from it.
    /// </summary>
    private Accessible _accessible;

    [Inject]
    public void InjectDependencies(BuilderJobs builderJobs) {
      _builderJobs = builderJobs;
    }

    private void Awake() {
      _accessible = GetComponent<Accessible>();
    }

    public override Decision Decide(GameObject agent) {
      foreach (var keyedJobs in _builderJobs.Jobs) {
        var builderJobs = keyedJobs.Value;
        foreach (var builderJob in GetReachableDistanceOrdered(builderJobs)) {
          var (behavior, decision) = builderJob.JobStarter.StartBuilderJob(agent);
          // The starter declined this agent, so try the next-nearest job.
          if (decision.ShouldReleaseNow) {
            continue;
          }
          _sortedJobs.Clear();
          return Decision.TransferNow(behavior, ref decision);
        }
      }
      _sortedJobs.Clear();
      // We didn't find any applicable jobs, so idle
      return Decision.ReleaseNow();
    }

    /// <summary>
    /// Rebuilds the scratch set from reachable jobs only and returns a lazy projection of it, in
    /// ascending distance with entity id as tie-breaker.
    /// </summary>
    private IEnumerable<BuilderJob> GetReachableDistanceOrdered(HashSet<BuilderJob> jobs) {
      _sortedJobs.Clear();
      foreach (BuilderJob job in jobs) {
        SortableJob? sortableJob = GetSortableJob(job);
        if (sortableJob.HasValue) {
          _sortedJobs.Add(sortableJob.Value);
        }
      }
      return _sortedJobs.Select(job => job.BuilderJob);
    }

    private SortableJob? GetSortableJob(BuilderJob job) {
      // Jobs with an enabled Accessible are measured to it; otherwise the path goes to the
      // grounded centre of the block object.
      Accessible accessibleComponent = job.GetEnabledComponent<Accessible>();
      if (accessibleComponent != null) {
        // Find distance to construction site if it's accessible
        if (_accessible.FindPathFromRoadToTerrainCachedAtThis(accessibleComponent, out float distanceFromRoad)) {
          return new SortableJob(job, distanceFromRoad);
        }
      } else {
        Vector3 destination = job.GetComponent<BlockObjectCenter>().WorldCenterGrounded;
        if (  _accessible.FindPathFromRoadToTerrainCachedAtThis(destination, out float distanceFromRoad)) {
          return new SortableJob(job, distanceFromRoad);
        }
      }
      // Unreachable jobs yield null and are left out of the ordering.
      return null;
    }    

    /// <summary>
    /// Ordered by distance, then by entity id, so SortedSet keeps two jobs at exactly the same
    /// distance apart.
    /// </summary>
    private readonly struct SortableJob : System.IComparable<SortableJob> {
      public BuilderJob BuilderJob => _builderJob;
    
      private readonly BuilderJob _builderJob;
      private readonly float _distance;

      public SortableJob(BuilderJob builderJob, float distance) {
        _builderJob = builderJob;
        _distance = distance;
      }

      /// <summary>
      /// E.g. distances 2.0 and 5.5 give -1, so the 2.0 job is offered first.
      /// </summary>
      public int CompareTo(SortableJob other) {
        int distanceComparison = _distance.CompareTo(other._distance);
        return distanceComparison != 0 ? distanceComparison : EntityId.CompareTo(other.EntityId);
      }

      private System.Guid EntityId => _builderJob.GetComponent<EntityComponent>().EntityId;
    }
  }
}
