/*
 * Empty Unity component; it adds nothing to MonoBehaviour.
 */
using UnityEngine;

namespace Timberborn.Reproduction
{
  public class ChildRootBehavior : MonoBehaviour
  {
  }
}
