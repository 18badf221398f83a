/*
 * On entity initialization, reads the attachment id from the sibling spec component and makes sure
 * the model attachment with that id exists.
 */
using Timberborn.BaseComponentSystem;
using Timberborn.EntitySystem;
using Timberborn.ModelAttachmentSystem;

namespace Timberborn.CharacterModelSystem
{
  internal class CharacterCollider : BaseComponent, IInitializableEntity
  {
    /// <summary>
    /// Needs both components on the same object; an existing attachment is reused, not duplicated.
    /// </summary>
    public void InitializeEntity() =>
      GetComponentFast<ModelAttachments>()
        .GetOrCreateAttachment(GetComponentFast<CharacterColliderSpec>().AttachmentId);
  }
}
