using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Timberborn.ModelAttachmentSystem
{
  public class ModelAttachments : MonoBehaviour
  {
    private readonly Dictionary<string, ModelAttachment> _attachments = new();

    /// <summary>
    /// The descendant with that name, active or not; when there is none, a new child of the entity.
    /// </summary>
    public ModelAttachment GetOrCreateAttachment(string attachmentId)
    {
      if (!_attachments.TryGetValue(attachmentId, out ModelAttachment attachment))
      {
        attachment = new ModelAttachment(FindDescendant(attachmentId) ?? CreateChild(attachmentId));
        _attachments[attachmentId] = attachment;
      }
      return attachment;
    }

    private GameObject FindDescendant(string name) =>
      GetComponentsInChildren<Transform>(true).FirstOrDefault(child => child != transform && child.name == name)?.gameObject;

    private GameObject CreateChild(string name)
    {
      GameObject child = new GameObject(name);
      child.transform.SetParent(transform, false);
      return child;
    }
  }
}
