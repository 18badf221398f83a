using System;
using UnityEngine;

namespace Timberborn.EnterableSystem
{
  public class EntererRemovedEventArgs : EventArgs
  {
    public GameObject Enterer { get; }

    public EntererRemovedEventArgs(GameObject enterer)
    {
      Enterer = enterer;
    }
  }
}
