// Stand-in for the engine's Transform: parent, children, position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
  public class Transform : Component, IEnumerable
  {
    internal readonly List<Transform> Children = new List<Transform>();
    private Transform _parent;

    internal Transform()
    {
    }

    public Vector3 localPosition { get; set; }

    public Quaternion localRotation { get; set; } = Quaternion.identity;

    public Vector3 localScale { get; set; } = Vector3.one;

    public Transform parent
    {
      get => _parent;
      set => SetParent(value);
    }

    public Vector3 position
    {
      get => _parent is null ? localPosition : _parent.position + localPosition;
      set => localPosition = _parent is null ? value : value - _parent.position;
    }

    public Quaternion rotation
    {
      get => _parent is null ? localRotation : _parent.rotation * localRotation;
      set => localRotation = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * value;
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
      Quaternion worldRotation = rotation;
      Attach(parent);
      if (worldPositionStays)
      {
        SetPositionAndRotation(worldPosition, worldRotation);
      }
      EngineLoop.Awaken(gameObject);
    }

    public Transform GetChild(int index) => Children[index];

    public Transform Find(string name) => Children.Find(child => child.name == name);

    public IEnumerator GetEnumerator() => Children.ToArray().GetEnumerator();

    internal void Attach(Transform parent)
    {
      _parent?.Children.Remove(this);
      _parent = parent;
      parent?.Children.Add(this);
    }
  }
}
