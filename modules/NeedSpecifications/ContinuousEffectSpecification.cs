/*
 * Plain data holder pairing a need id with a points-per-hour rate.
 */
using System;

namespace Timberborn.NeedSpecifications
{
  [Serializable]
  public class ContinuousEffectSpecification
  {
    public string NeedId;
    public float PointsPerHour;
  }
}
