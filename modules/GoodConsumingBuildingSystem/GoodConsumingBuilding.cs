using System;
using UnityEngine;

namespace Timberborn.GoodConsumingBuildingSystem
{
  public class GoodConsumingBuilding : MonoBehaviour
  {
    public event EventHandler StartedConsumption;

    public event EventHandler StoppedConsumption;

    public void SetConsuming(bool consuming) =>
      (consuming ? StartedConsumption : StoppedConsumption)?.Invoke(this, EventArgs.Empty);
  }
}
