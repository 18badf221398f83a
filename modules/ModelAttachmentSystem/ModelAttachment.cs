/*
 * Wraps an attachment game object; Transform is read from that object on every access.
 */
using UnityEngine;

namespace Timberborn.ModelAttachmentSystem
{
  public class ModelAttachment
  {
    public GameObject GameObject { get; }

    public Transform Transform => GameObject.transform;

    public ModelAttachment(GameObject gameObject)
    {
      GameObject = gameObject;
    }
  }
}
