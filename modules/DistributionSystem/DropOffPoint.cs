/*
 * Receiving end of distribution routes: it lists the routes that end here, which only
 * DistributionPost changes, and exposes its district for route checks.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Timberborn.GameDistricts;
using UnityEngine;

namespace Timberborn.DistributionSystem
{
  public class DropOffPoint : MonoBehaviour
  {
    private readonly List<DistributionRoute> _distributionRoutes = new();
    private DistrictBuilding _districtBuilding;

    public ReadOnlyCollection<DistributionRoute> DistributionRoutes { get; private set; }

    public DistrictCenter InstantDistrict => _districtBuilding.InstantDistrict;

    private void Awake()
    {
      _districtBuilding = GetComponent<DistrictBuilding>();
      // AsReadOnly wraps the list, so the view reflects later adds and removals; it is null before
      // Awake.
      DistributionRoutes = _distributionRoutes.AsReadOnly();
    }

    internal void AddRoute(DistributionRoute route)
    {
      _distributionRoutes.Add(route);
    }

    internal void RemoveRoute(DistributionRoute route)
    {
      _distributionRoutes.Remove(route);
    }
  }
}
