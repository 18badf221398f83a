/*
 * Tests builder jobs and the builder hub on a fresh GameScene per test, since xUnit creates a new
 * class instance for each test. Sites are made unfinished from a prefab with the Site components.
 * BuilderJob, BuildBehavior and Prioritizable are read from them without being added, so creation
 * is expected to supply them. The job queue is checked by its grouping, the hub by which
 * BuildBehavior its Decide hands over, and the job timestamp by a save and load through
 * EntitySystemTests helpers.
 */
using System;
using System.Linq;
using Example;
using Timberborn.BlockSystem;
using Timberborn.BuilderHubSystem;
using Timberborn.BuildingsNavigation;
using Timberborn.ConstructionSites;
using Timberborn.EntitySystem;
using Timberborn.LaborSystem;
using Timberborn.Navigation;
using Timberborn.Persistence;
using Timberborn.PrioritySystem;
using Timberborn.WorkSystem;
using UnityEngine;
using Xunit;
using static Tests.BlockSystemTests;

namespace Tests
{
  public class BuilderHubSystemTests
  {
    private static readonly Type[] Site = { typeof(BlockObject), typeof(Accessible), typeof(ConstructionSite) };
    private readonly GameScene _scene = GameScene.Start();

    /// <summary>
    /// Places an unfinished site at (x,0,0). It then gives the site one access at its own position,
    /// or no access to make it unreachable. The null-conditional call lets prefabs without
    /// Accessible pass through.
    /// </summary>
    internal static GameObject Create(GameScene scene, GameObject prefab, int x, bool accessible = true)
    {
      var entity = scene.Get<BlockObjectFactory>().CreateUnfinished(prefab.GetComponent<BlockObject>(), new Vector3Int(x, 0, 0), default);
      entity.GetComponent<Accessible>()?.SetAccesses(accessible ? new[] { entity.transform.position } : new Vector3[0]);
      return entity;
    }

    private BuilderJob Job(int x, GameObject prefab) => Create(_scene, prefab, x).GetComponent<BuilderJob>();

    [Fact]
    public void JobsQueueByPriorityThenEnableTimeAndRequeueOnPriorityChange()
    {
      var prefab = Prefab(Site);
      var jobs = _scene.Get<BuilderJobs>().Jobs;
      Job(1, prefab);
      Job(2, prefab);
      // Running frames before the third job gives that job a later enable time than the first two.
      _scene.RunFrames(3);
      var later = Job(3, prefab);
      // A preview of the same prefab must not be queued as a job.
      _scene.Get<BlockObjectFactory>().CreatePreview(prefab.GetComponent<BlockObject>(), new Vector3Int(4, 0, 0), default);

      // The two jobs created in the same frame share one group, the later job gets its own, and
      // the preview is in neither.
      Assert.Equal(new[] { 2, 1 }, jobs.Values.Select(group => group.Count));
      later.GetComponent<Prioritizable>().SetPriority(Priority.High);
      // Raising the priority moves the later job into a group that comes first and holds only it.
      Assert.Same(later, jobs.Values.First().Single());
    }

    [Fact]
    public void HubGivesNearestReachableJobOfFirstGroupAndReleasesWhenNoneIsLeft()
    {
      var prefab = Prefab(Site);
      // A short build time makes the near site finish after a few Decide calls, as the later
      // assertions rely on.
      prefab.GetComponent<ConstructionSite>().BuildTime = 0.15f;
      var hub = _scene.Get<EntityService>().Instantiate(Prefab(typeof(BuilderHub), typeof(Accessible)));
      hub.GetComponent<Accessible>().SetAccesses(new[] { Vector3.zero });
      // The high-priority site has no access, so the hub must pass over it even though its group
      // comes first.
      Create(_scene, prefab, 1, false).GetComponent<Prioritizable>().SetPriority(Priority.High);
      var far = Create(_scene, prefab, 5);
      var near = Create(_scene, prefab, 2).GetComponent<BuildBehavior>();
      var behavior = hub.GetComponent<BuilderHubWorkplaceBehavior>();
      var agent = new GameObject("Builder");

      var decision = behavior.Decide(agent);
      // Of the reachable sites at x=5 and x=2, the nearer one is handed over.
      Assert.Same(near, decision.TransferredBehavior);
      Assert.False(decision.ShouldReleaseNow);
      Assert.False(near.Decide(agent).ShouldReleaseNow);
      Assert.Same(near, behavior.Decide(agent).TransferredBehavior);
      near.Decide(agent);
      // The third Decide on the near site releases it because it is done, and the hub then moves
      // on to the far site.
      Assert.True(near.Decide(agent).ShouldReleaseNow);
      Assert.Same(far.GetComponent<BuildBehavior>(), behavior.Decide(agent).TransferredBehavior);
      _scene.Get<EntityService>().Delete(far);
      // With the far site deleted, no job is left and the hub releases the agent.
      Assert.True(behavior.Decide(agent).ShouldReleaseNow);

      var refusing = Create(_scene, prefab, 3);
      var tied = Create(_scene, prefab, 3);
      // Two sites share x=3. The first is finished but its job is enabled again, so the hub must
      // skip it and pick the other.
      refusing.GetComponent<BlockObject>().MarkAsFinished();
      refusing.GetComponent<BuilderJob>().Enable();
      Assert.Same(tied.GetComponent<BuildBehavior>(), behavior.Decide(agent).TransferredBehavior);
    }

    [Fact]
    public void JobTimestampSurvivesSaveAndLoadAndOldSavesLoadItAsZero()
    {
      var scene = EntitySystemTests.StartWith(Site);
      EntitySystemTests.Instantiate(scene);
      scene.RunFrames(3);
      // Created three frames after the first entity, so its timestamp is above zero.
      var timestamp = EntitySystemTests.Instantiate(scene).GetComponent<BuilderJob>().Timestamp;
      scene.RunFrames(3);
      // Finishing the first entity leaves only the second entity's job in the save.
      scene.Get<EntityService>().Entities.First().GetComponent<BlockObject>().MarkAsFinished();
      var saved = scene.Get<GameSaver>().Save();

      Assert.True(timestamp > 0);
      Assert.Equal(timestamp, LoadedTimestamp(saved));
      // Renaming the key imitates a save without a Timestamp field, which must load as zero.
      Assert.Equal(0, LoadedTimestamp(saved.Replace("\"Timestamp\"", "\"Other\"")));
    }

    /// <summary>
    /// Loads the save into a new scene and expects exactly one group holding exactly one job.
    /// </summary>
    private static float LoadedTimestamp(string saved) =>
      EntitySystemTests.StartWith(Site, saved).Get<BuilderJobs>().Jobs.Values.Single().Single().Timestamp;

    [Fact]
    public void HubGetsRoadSpillRangeAndItsWorkplaceBehaviorsInOrder()
    {
      var hub = _scene.Get<EntityService>().Instantiate(Prefab(typeof(BuilderHub), typeof(Accessible)));
      var order = new[] { typeof(BuilderHubWorkplaceBehavior), typeof(LaborWorkplaceBehavior), typeof(WaitInsideIdlyWorkplaceBehavior) };

      Assert.NotNull(hub.GetComponent<BuildingWithRoadSpillRange>());
      // The filter keeps only the three listed types, so other components on the hub don't affect
      // the order being checked.
      Assert.Equal(order, hub.GetComponents<MonoBehaviour>().Select(component => component.GetType()).Where(order.Contains));
    }
  }
}
