/*
 * Marker component that identifies an object as a natural resource.
 */
using UnityEngine;

namespace Timberborn.NaturalResources
{
  public class NaturalResource : MonoBehaviour
  {
  }
}
