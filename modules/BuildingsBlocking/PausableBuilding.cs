/*
 * Holds a Paused flag that Pause sets; no member here clears it.
 */
using UnityEngine;

namespace Timberborn.BuildingsBlocking
{
  public class PausableBuilding : MonoBehaviour
  {
    public bool Paused { get; private set; }

    public void Pause() => Paused = true;
  }
}
