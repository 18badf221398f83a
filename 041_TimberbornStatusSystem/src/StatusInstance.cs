using UnityEngine;

namespace Timberborn.StatusSystem
{
  // A status's floating icon.
  public class StatusInstance
  {
    public StatusInstance(StatusToggle statusToggle, Sprite sprite, string material)
    {
      StatusToggle = statusToggle;
      Sprite = sprite;
      Material = material;
    }

    public StatusToggle StatusToggle { get; }

    public Sprite Sprite { get; }

    public string Material { get; }
  }
}
