/*
 * Marker for classes whose singletons count as active under the map editor ticking mode.
 */
namespace Timberborn.MapEditorSceneTickSystem
{
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class MapEditorSceneTickableAttribute : System.Attribute
    {
    }
}
