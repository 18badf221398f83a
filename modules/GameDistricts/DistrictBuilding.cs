/*
 * Holds the district a building belongs to; AssignDistrict always sets District and
 * InstantDistrict to the same center.
 */
using UnityEngine;

namespace Timberborn.GameDistricts
{
  public class DistrictBuilding : MonoBehaviour
  {
    public DistrictCenter District { get; private set; }

    public DistrictCenter InstantDistrict { get; private set; }

    public void AssignDistrict(DistrictCenter districtCenter)
    {
      District = districtCenter;
      InstantDistrict = districtCenter;
    }
  }
}
