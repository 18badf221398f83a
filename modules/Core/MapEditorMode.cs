/*
 * Immutable flag, set once at construction, that tells whether the map editor is running.
 */
namespace Timberborn.Core
{
  public class MapEditorMode
  {
    public bool IsMapEditor { get; }

    public MapEditorMode(bool isMapEditor) => IsMapEditor = isMapEditor;
  }
}
