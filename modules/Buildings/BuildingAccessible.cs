/*
 * Caches the Accessible on the same GameObject in Awake; it is null before Awake or when absent.
 */
using Timberborn.Navigation;
using UnityEngine;

namespace Timberborn.Buildings
{
  public class BuildingAccessible : MonoBehaviour
  {
    public Accessible Accessible { get; private set; }

    private void Awake() => Accessible = GetComponent<Accessible>();
  }
}
