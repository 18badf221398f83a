/*
 * Unity component that holds the corners of the path it was last given.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Timberborn.WalkingSystem
{
  public class Walker : MonoBehaviour
  {
    private readonly List<Vector3> _pathCorners = new();

    public IReadOnlyList<Vector3> PathCorners => _pathCorners;

    public void FollowPath(IEnumerable<Vector3> pathCorners)
    {
      // Clearing first replaces the previous path rather than appending to it.
      _pathCorners.Clear();
      _pathCorners.AddRange(pathCorners);
    }
  }
}
