/*
 * Event carrying the game object that has just been selected.
 */
using UnityEngine;

namespace Timberborn.SelectionSystem
{
  public class GameObjectSelectedEvent
  {
    public GameObject GameObject { get; }

    public GameObjectSelectedEvent(GameObject gameObject)
    {
      GameObject = gameObject;
    }
  }
}
