/*
 * Builds particle runners for a building from the particle systems found under named model
 * attachments, creating any attachment that does not exist yet. Both factory methods wait for the
 * finished state; the linear variant also uses linear time. ModelAttachments is resolved in Awake,
 * so the factory methods must be called after Awake.
 */
using System.Collections.Generic;
using Bindito.Core;
using Timberborn.BaseComponentSystem;
using Timberborn.ModelAttachmentSystem;
using Timberborn.Particles;
using UnityEngine;

namespace Timberborn.Buildings
{
  public class BuildingParticleAttachment : BaseComponent
  {
    private ParticlesRunnerBuilder _particlesRunnerBuilder;
    private ModelAttachments _modelAttachments;

    [Inject]
    public void InjectDependencies(ParticlesRunnerBuilder particlesRunnerBuilder) => this._particlesRunnerBuilder = particlesRunnerBuilder;

    public void Awake() => this._modelAttachments = this.GetComponentFast<ModelAttachments>();

    public ParticlesRunner CreateParticlesRunner(IEnumerable<string> attachmentIds) => this._particlesRunnerBuilder.Create(this.GameObjectFast).AddParticleSystems(this.CreateParticleAttachments(attachmentIds)).WaitForFinishedState().Build();

    public ParticlesRunner CreateLinearParticlesRunner(IEnumerable<string> attachmentIds) => this._particlesRunnerBuilder.Create(this.GameObjectFast).AddParticleSystems(this.CreateParticleAttachments(attachmentIds)).WaitForFinishedState().UseLinearTime().Build();

    private List<ParticleSystem> CreateParticleAttachments(IEnumerable<string> attachmentIds)
    {
      List<ParticleSystem> particleAttachments = new List<ParticleSystem>();
      foreach (string attachmentId in attachmentIds)
        particleAttachments.AddRange(this._modelAttachments.GetOrCreateAttachment(attachmentId).Transform.GetComponentsInChildren<ParticleSystem>(true));
      return particleAttachments;
    }
  }
}
