/*
 * Plain data holder pairing a need id with a one-off points amount.
 */
using System;

namespace Timberborn.NeedSpecifications
{
  [Serializable]
  public class InstantEffectSpecification
  {
    public string NeedId;
    public float Points;
  }
}
