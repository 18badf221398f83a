/*
 * Per-workplace on and off switch for labor, which is on by default.
 */
using UnityEngine;

namespace Timberborn.LaborSystem
{
  public class LaborWorkplaceBehavior : MonoBehaviour
  {
    public bool IsOn { get; set; } = true;
  }
}
