/*
 * MonoBehaviour in the block object accesses namespace with no members.
 */
using UnityEngine;

namespace Timberborn.BlockObjectAccesses
{
  public class BlockObjectAccessible : MonoBehaviour
  {
  }
}
