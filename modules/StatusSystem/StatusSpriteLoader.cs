using UnityEngine;

namespace Timberborn.StatusSystem
{
  // No images here: each status's sprite is a blank one named after it.
  public class StatusSpriteLoader
  {
    public Sprite LoadSprite(string spriteName)
    {
      return new Sprite { name = spriteName };
    }
  }
}
