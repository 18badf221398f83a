/*
 * MonoBehaviour in the block system navigation namespace with no members.
 */
using UnityEngine;

namespace Timberborn.BlockSystemNavigation
{
  public class StartableBlockObjectNavMesh : MonoBehaviour
  {
  }
}
