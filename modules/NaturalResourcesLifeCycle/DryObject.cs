/*
 * Flag that records whether the object is in its dry state; it is false at start.
 */
using UnityEngine;

namespace Timberborn.NaturalResourcesLifeCycle
{
  public class DryObject : MonoBehaviour
  {
    public bool IsDry { get; private set; }

    public void EnterDryState() => IsDry = true;

    public void ExitDryState() => IsDry = false;
  }
}
