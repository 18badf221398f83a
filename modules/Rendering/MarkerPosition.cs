using UnityEngine;

namespace Timberborn.Rendering
{
  /// <summary>
  /// Where the entity's marker is drawn: the entity's position moved by an offset.
  /// </summary>
  public class MarkerPosition : MonoBehaviour
  {
    public Vector3 Position { get; private set; }

    public void UpdatePosition(Vector3 position) => Position = transform.position + position;
  }
}
