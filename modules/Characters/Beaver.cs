/*
 * Marker component; GlobalPopulation counts the entities that carry it.
 */
using UnityEngine;

namespace Timberborn.Characters
{
  public class Beaver : MonoBehaviour
  {
  }
}
