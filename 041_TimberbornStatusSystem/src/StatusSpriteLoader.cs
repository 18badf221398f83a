using System.Collections.Generic;
using UnityEngine;

namespace Timberborn.StatusSystem
{
  // No images here: each status's sprite is a blank one named after it.
  public class StatusSpriteLoader
  {
    private readonly Dictionary<string, Sprite> _sprites = new();

    public Sprite LoadSprite(string spriteName)
    {
      if (!_sprites.TryGetValue(spriteName, out Sprite sprite))
      {
        sprite = new Sprite { name = spriteName };
        _sprites.Add(spriteName, sprite);
      }
      return sprite;
    }
  }
}
