/*
 * Collects the Light components under the model attachments named in BuildingLightObjectsSpec,
 * switches them all off during entity initialization, and lets callers enable or disable them
 * together. Initialization throws if the listed attachments yield no lights.
 */
using System;
using System.Collections.Generic;
using Timberborn.BaseComponentSystem;
using Timberborn.EntitySystem;
using Timberborn.ModelAttachmentSystem;
using UnityEngine;

namespace Timberborn.Buildings
{
  internal class BuildingLightObjects : BaseComponent, IInitializableEntity
  {
    private readonly List<Light> _lightObjects = new();

    public void InitializeEntity()
    {
      ModelAttachments modelAttachments = this.GetComponentFast<ModelAttachments>();
      foreach (string attachmentId in this.GetComponentFast<BuildingLightObjectsSpec>().AttachmentIds)
      {
        ModelAttachment attachment = modelAttachments.GetOrCreateAttachment(attachmentId);
        // Without the includeInactive argument, Unity returns only lights on active child objects,
        // so lights on inactive children are not collected.
        this._lightObjects.AddRange(attachment.GameObject.GetComponentsInChildren<Light>());
      }
      this.SetActive(false);
      if (this._lightObjects.Count == 0)
        throw new NotSupportedException("No lights found in BuildingLightObjects on " + this.GameObjectFast.name + ".");
    }

    public void SetActive(bool isActive)
    {
      foreach (Light lightObject in this._lightObjects)
        lightObject.enabled = isActive;
    }
  }
}
