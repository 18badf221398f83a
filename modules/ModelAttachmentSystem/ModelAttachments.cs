/*
 * Returns a wrapper for the first descendant named by the id, active or not, excluding this object
 * itself. When none exists, it creates an empty child at the local origin. Each call returns a new
 * wrapper.
 */
using System.Linq;
using UnityEngine;

namespace Timberborn.ModelAttachmentSystem
{
  public class ModelAttachments : MonoBehaviour
  {
    public ModelAttachment GetOrCreateAttachment(string attachmentId) =>
      new(FindDescendant(attachmentId) ?? CreateChild(attachmentId));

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
