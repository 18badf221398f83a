/*
 * Static entry point that ends the application through Unity's Application.Quit.
 */
using UnityEngine;

namespace Timberborn.Core
{
  public static class GameQuitter
  {
    public static void Quit() => Application.Quit();
  }
}
