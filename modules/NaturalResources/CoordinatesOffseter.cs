/*
 * Holds a 2D coordinate offset for this object that can be edited in the inspector.
 */
using UnityEngine;

namespace Timberborn.NaturalResources
{
  public class CoordinatesOffseter : MonoBehaviour
  {
    public Vector2Int CoordinatesOffset;
  }
}
