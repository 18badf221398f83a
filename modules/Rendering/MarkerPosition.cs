/*
 * Stores a world position computed from the transform plus an offset. The value does not follow
 * later moves until UpdatePosition runs again, and it is zero before the first call.
 */
using UnityEngine;

namespace Timberborn.Rendering
{
  public class MarkerPosition : MonoBehaviour
  {
    public Vector3 Position { get; private set; }

    public void UpdatePosition(Vector3 offset) => Position = transform.position + offset;
  }
}
