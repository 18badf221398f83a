/*
 * Advances the ticker once per Unity frame, passing the delta time reported by the injected
 * ticking mode.
 */
using Bindito.Core;
using UnityEngine;

namespace Timberborn.TickSystem
{
  internal class TickerUpdater : MonoBehaviour
  {
    private Ticker _ticker;

    private ITickingMode _tickingMode;

    /// <summary>
    /// Update relies on both fields being injected before the first frame.
    /// </summary>
    [Inject]
    public void InjectDependencies(Ticker ticker, ITickingMode tickingMode)
    {
      _ticker = ticker;
      _tickingMode = tickingMode;
    }

    private void Update()
    {
      _ticker.Update(_tickingMode.DeltaTime);
    }
  }
}
