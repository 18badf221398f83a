/*
 * MonoBehaviour in the carrying namespace with no members.
 */
using UnityEngine;

namespace Timberborn.Carrying
{
  public class CarryRootBehavior : MonoBehaviour
  {
  }
}
