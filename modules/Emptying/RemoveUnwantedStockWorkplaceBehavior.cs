/*
 * Plain MonoBehaviour marker type that declares no members of its own.
 */
using UnityEngine;

namespace Timberborn.Emptying
{
  public class RemoveUnwantedStockWorkplaceBehavior : MonoBehaviour
  {
  }
}
