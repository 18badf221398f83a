using System;
using UnityEngine;

namespace Timberborn.GoodConsumingBuildingSystem
{
  public class GoodConsumingBuilding : MonoBehaviour
  {
    private bool _consuming;

    public event EventHandler StartedConsumption;

    public event EventHandler StoppedConsumption;

    public void SetConsuming(bool consuming)
    {
      if (consuming != _consuming)
      {
        _consuming = consuming;
        (consuming ? StartedConsumption : StoppedConsumption)?.Invoke(this, EventArgs.Empty);
      }
    }
  }
}
