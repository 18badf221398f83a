/*
 * Contract for components that try to start a builder job for an agent, returning the behavior to
 * run and the decision.
 */
using Timberborn.BehaviorSystem;
using UnityEngine;

namespace Timberborn.BuilderHubSystem {
  public interface IJobStarter {
    (Behavior behavior, Decision decision) StartBuilderJob(GameObject agent);
  }
}
