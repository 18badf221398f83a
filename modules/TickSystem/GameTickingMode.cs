/*
 * Ticking mode that uses Unity's frame time and lets every singleton tick.
 */
using UnityEngine;

namespace Timberborn.TickSystem
{
  internal class GameTickingMode : ITickingMode
  {
    public float DeltaTime => Time.deltaTime;

    public bool SingletonIsActiveInThisMode(object singleton) => true;
  }
}
