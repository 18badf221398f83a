/*
 * Declares Barrier, a Unity component with no members of its own.
 */
using UnityEngine;

namespace Timberborn.WaterBuildings
{
  public class Barrier : MonoBehaviour
  {
  }
}
