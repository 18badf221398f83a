/*
 * Empty Unity component with no members of its own.
 */
using UnityEngine;

namespace Timberborn.Reproduction
{
  public class Child : MonoBehaviour
  {
  }
}
