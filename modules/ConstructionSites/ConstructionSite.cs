/*
 * Drives construction of a building. While the block object is unfinished, it enables a
 * BuilderJob, gives BuildBehavior to any agent that starts the job, and adds up work until
 * BuildTime is reached and the object is marked finished. Finishing, deletion and entering preview
 * all disable the job.
 */
using Timberborn.BehaviorSystem;
using Timberborn.BlockSystem;
using Timberborn.BuilderHubSystem;
using Timberborn.ConstructibleSystem;
using Timberborn.EntitySystem;
using UnityEngine;

namespace Timberborn.ConstructionSites
{
  public class ConstructionSite : MonoBehaviour, IJobStarter, IInitializableEntity, IFinishedStateListener,
                                  IDeletableEntity, IPreviewStateListener
  {
    // Seconds of one builder's work the building takes.
    public float BuildTime;

    private BlockObject _blockObject;
    private BuilderJob _builderJob;
    private BuildBehavior _buildBehavior;
    /// <summary>
    /// Total seconds of work added by calls to Build.
    /// </summary>
    private float _workDone;

    private void Awake()
    {
      _blockObject = GetComponent<BlockObject>();
      _builderJob = GetComponent<BuilderJob>();
      _buildBehavior = GetComponent<BuildBehavior>();
    }

    public void InitializeEntity()
    {
      // An object that is already finished never gets the job enabled.
      if (!_blockObject.IsFinished)
      {
        _builderJob.Enable();
      }
    }

    public void OnEnterFinishedState() => DisableJob();

    public void OnExitFinishedState()
    {
    }

    public void DeleteEntity() => DisableJob();

    public void OnEnterPreviewState() => DisableJob();

    /// <summary>
    /// A finished site returns no behavior and releases the agent at once.
    /// </summary>
    public (Behavior behavior, Decision decision) StartBuilderJob(GameObject agent) =>
      _blockObject.IsFinished ? (null, Decision.ReleaseNow()) : (_buildBehavior, Decision.ReleaseNextTick());

    internal void Build(float workTime)
    {
      _workDone += workTime;
      // Reaching or passing the threshold finishes the site: BuildTime 3 with 1-second steps
      // finishes on the third call, and BuildTime 0 finishes on the first.
      if (_workDone >= BuildTime)
      {
        _blockObject.MarkAsFinished();
      }
    }

    private void DisableJob()
    {
      // Three paths call this method, so the enabled check stops Disable from running on a job
      // that is already disabled.
      if (_builderJob.enabled)
      {
        _builderJob.Disable();
      }
    }
  }
}
