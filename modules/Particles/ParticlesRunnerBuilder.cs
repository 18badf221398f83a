/*
 * Collects particle systems and flags through chained calls, then Build snapshots them into a
 * ParticlesRunner.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Timberborn.Particles
{
  /// <summary>
  /// The bound instance only starts chains: Create returns a fresh builder for one runner.
  /// </summary>
  public class ParticlesRunnerBuilder
  {
    private readonly List<ParticleSystem> _particleSystems = new();
    private bool _waitForFinishedState;
    private bool _useLinearTime;

    public ParticlesRunnerBuilder Create(GameObject owner) => new();

    public ParticlesRunnerBuilder AddParticleSystems(IEnumerable<ParticleSystem> particleSystems)
    {
      _particleSystems.AddRange(particleSystems);
      return this;
    }

    public ParticlesRunnerBuilder WaitForFinishedState()
    {
      _waitForFinishedState = true;
      return this;
    }

    public ParticlesRunnerBuilder UseLinearTime()
    {
      _useLinearTime = true;
      return this;
    }

    /// <summary>
    /// The list is copied to an array, so systems added after Build do not reach the built runner;
    /// the flags can only be switched on.
    /// </summary>
    public ParticlesRunner Build() => new(_particleSystems.ToArray(), _waitForFinishedState, _useLinearTime);
  }
}
