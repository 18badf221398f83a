/*
 * Tracks the GameObjects currently inside a building and raises events that carry no data when one
 * enters or leaves.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Timberborn.EnterableSystem
{
  public class Enterable : MonoBehaviour
  {
    private readonly List<GameObject> _enterers = new();

    public event EventHandler<EntererAddedEventArgs> EntererAdded;

    public event EventHandler<EntererRemovedEventArgs> EntererRemoved;

    public int NumberOfBeaversInside => _enterers.Count;

    public void AddEnterer(GameObject enterer)
    {
      // Duplicates are not filtered, so adding the same enterer twice counts it twice.
      _enterers.Add(enterer);
      EntererAdded?.Invoke(this, new EntererAddedEventArgs());
    }

    public void RemoveEnterer(GameObject enterer)
    {
      // Removing an enterer that isn't inside does nothing and raises no event.
      if (_enterers.Remove(enterer))
      {
        EntererRemoved?.Invoke(this, new EntererRemovedEventArgs());
      }
    }
  }
}
