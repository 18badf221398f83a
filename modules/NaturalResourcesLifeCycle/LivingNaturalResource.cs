/*
 * Flag that marks the resource dead; once set, nothing here clears it.
 */
using UnityEngine;

namespace Timberborn.NaturalResourcesLifeCycle
{
  public class LivingNaturalResource : MonoBehaviour
  {
    public bool IsDead { get; private set; }

    public void Die() => IsDead = true;
  }
}
