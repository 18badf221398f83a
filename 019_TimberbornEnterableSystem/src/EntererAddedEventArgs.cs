using System;
using UnityEngine;

namespace Timberborn.EnterableSystem
{
  public class EntererAddedEventArgs : EventArgs
  {
    public GameObject Enterer { get; }

    public EntererAddedEventArgs(GameObject enterer)
    {
      Enterer = enterer;
    }
  }
}
