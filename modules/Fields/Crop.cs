/*
 * Empty Unity component; its presence on a GameObject is all it contributes.
 */
using UnityEngine;

namespace Timberborn.Fields
{
  public class Crop : MonoBehaviour
  {
  }
}
