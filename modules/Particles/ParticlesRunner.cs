/*
 * Immutable description of a particle run: the particle systems to drive, plus two flags for
 * waiting on the finished state and for using linear time.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Timberborn.Particles
{
  public class ParticlesRunner
  {
    public IReadOnlyList<ParticleSystem> ParticleSystems { get; }

    public bool WaitsForFinishedState { get; }

    public bool UsesLinearTime { get; }

    public ParticlesRunner(IReadOnlyList<ParticleSystem> particleSystems, bool waitsForFinishedState, bool usesLinearTime)
    {
      ParticleSystems = particleSystems;
      WaitsForFinishedState = waitsForFinishedState;
      UsesLinearTime = usesLinearTime;
    }
  }
}
