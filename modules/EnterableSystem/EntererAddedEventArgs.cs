/*
 * Event arguments for an enterer being added; they carry no data.
 */
using System;

namespace Timberborn.EnterableSystem
{
  public class EntererAddedEventArgs : EventArgs
  {
  }
}
