/*
 * MonoBehaviour base whose Fast members forward to gameObject and GetComponent.
 */
using UnityEngine;

namespace Timberborn.BaseComponentSystem
{
  public abstract class BaseComponent : MonoBehaviour
  {
    public GameObject GameObjectFast => gameObject;

    public T GetComponentFast<T>() => GetComponent<T>();
  }
}
