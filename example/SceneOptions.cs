/*
 * Settings read by GameScene.Start; MapEditor defaults to false and every other property to null.
 */
using System;
using Bindito.Core;

namespace Example
{
  public class SceneOptions
  {
    public bool MapEditor { get; set; }

    public string SavedGame { get; set; }

    public object SceneParameters { get; set; }

    public Action<IContainerDefinition> Bindings { get; set; }
  }
}
