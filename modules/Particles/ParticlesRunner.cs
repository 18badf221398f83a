using System.Collections.Generic;
using UnityEngine;

namespace Timberborn.Particles
{
  public class ParticlesRunner
  {
    public GameObject Owner { get; }

    public IReadOnlyList<ParticleSystem> ParticleSystems { get; }

    public bool WaitsForFinishedState { get; }

    public bool UsesLinearTime { get; }

    public ParticlesRunner(GameObject owner, IReadOnlyList<ParticleSystem> particleSystems, bool waitsForFinishedState,
                           bool usesLinearTime)
    {
      Owner = owner;
      ParticleSystems = particleSystems;
      WaitsForFinishedState = waitsForFinishedState;
      UsesLinearTime = usesLinearTime;
    }
  }
}
