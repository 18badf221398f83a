using UnityEngine;

namespace Timberborn.BaseComponentSystem
{
  public abstract class BaseComponent : MonoBehaviour
  {
    public GameObject GameObjectFast => gameObject;

    public Transform TransformFast => transform;

    public T GetComponentFast<T>() => GetComponent<T>();
  }
}
