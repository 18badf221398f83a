/*
 * Pairs a status toggle with the sprite loaded for it; both are fixed at construction.
 */
using UnityEngine;

namespace Timberborn.StatusSystem
{
  public class StatusInstance
  {
    public StatusInstance(StatusToggle statusToggle, Sprite sprite)
    {
      StatusToggle = statusToggle;
      Sprite = sprite;
    }

    public StatusToggle StatusToggle { get; }

    public Sprite Sprite { get; }
  }
}
