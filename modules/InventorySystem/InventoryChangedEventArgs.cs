/*
 * Empty event arguments that signal an inventory change; they carry no data.
 */
using System;

namespace Timberborn.InventorySystem
{
  public class InventoryChangedEventArgs : EventArgs
  {
  }
}
