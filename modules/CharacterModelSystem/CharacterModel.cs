/*
 * Reads position and rotation from this component's transform.
 */
using UnityEngine;

namespace Timberborn.CharacterModelSystem
{
  public class CharacterModel : MonoBehaviour
  {
    public Vector3 Position => transform.position;

    public Quaternion Rotation => transform.rotation;
  }
}
