/*
 * Serialized list of model attachment identifiers whose child lights BuildingLightObjects gathers
 * when the entity initializes.
 */
using System.Collections.Generic;
using Timberborn.BaseComponentSystem;
using Timberborn.Common;
using UnityEngine;

namespace Timberborn.Buildings
{
  internal class BuildingLightObjectsSpec : BaseComponent
  {
    [SerializeField]
    private List<string> _attachmentIds;

    public ReadOnlyList<string> AttachmentIds => this._attachmentIds.AsReadOnlyList();
  }
}
