/*
 * Component holding localization keys for display texts, plus an image sprite.
 */
using UnityEngine;

namespace Timberborn.EntitySystem
{
  public class LabeledPrefab : MonoBehaviour
  {
    public string DisplayNameLocKey;
    public string DescriptionLocKey;
    public string FlavorDescriptionLocKey;

    public Sprite Image;
  }
}
