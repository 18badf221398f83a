/*
 * Holds a serialized attachment id for the character's collider.
 */
using Timberborn.BaseComponentSystem;
using UnityEngine;

namespace Timberborn.CharacterModelSystem
{
  internal class CharacterColliderSpec : BaseComponent
  {
    /// <summary>
    /// Set through Unity serialization, for example on a prefab.
    /// </summary>
    [SerializeField]
    private string _attachmentId;

    public string AttachmentId => _attachmentId;
  }
}
