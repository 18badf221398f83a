/*
 * District component whose DistrictName is simply its GameObject's name.
 */
using UnityEngine;

namespace Timberborn.GameDistricts
{
  public class DistrictCenter : MonoBehaviour
  {
    public string DistrictName => name;
  }
}
