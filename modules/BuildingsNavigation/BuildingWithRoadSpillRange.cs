/*
 * MonoBehaviour in the buildings navigation namespace with no members.
 */
using UnityEngine;

namespace Timberborn.BuildingsNavigation
{
  public class BuildingWithRoadSpillRange : MonoBehaviour
  {
  }
}
