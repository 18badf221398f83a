/*
 * Event arguments for an enterer being removed; they carry no data.
 */
using System;

namespace Timberborn.EnterableSystem
{
  public class EntererRemovedEventArgs : EventArgs
  {
  }
}
