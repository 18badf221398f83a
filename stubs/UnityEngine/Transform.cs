// Stand-in for the engine's Transform: parent, children, position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
  public class Transform : Component, IEnumerable
  {
    internal readonly List<Transform> Children = new List<Transform>();

    public Vector3 localPosition { get; set; }

    // Callers only set and read world rotations, so a child's rotation does not follow its parent's.
    public Quaternion rotation { get; set; } = Quaternion.identity;

    public Vector3 localScale { get; set; } = Vector3.one;

    public Transform parent { get; private set; }

    /// <summary>
    /// Adds only the parent's position, while Unity also applies the parent's rotation and scale.
    /// </summary>
    public Vector3 position
    {
      get => parent is null ? localPosition : parent.position + localPosition;
      set => localPosition = parent is null ? value : value - parent.position;
    }

    public int childCount => Children.Count;

    public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
    {
      this.position = position;
      this.rotation = rotation;
    }

    public void SetParent(Transform parent) => SetParent(parent, true);

    public void SetParent(Transform parent, bool worldPositionStays)
    {
      Vector3 worldPosition = position;
      Attach(parent);
      if (worldPositionStays)
      {
        position = worldPosition;
      }
      EngineLoop.Awaken(gameObject);
    }

    public Transform GetChild(int index) => Children[index];

    /// <summary>
    /// Matches only a direct child's exact name, while Unity's Find also takes slash-separated
    /// paths.
    /// </summary>
    public Transform Find(string name) => Children.Find(child => child.name == name);

    public IEnumerator GetEnumerator() => Children.ToArray().GetEnumerator();

    internal void Attach(Transform parent)
    {
      this.parent?.Children.Remove(this);
      this.parent = parent;
      parent?.Children.Add(this);
    }
  }
}
