/*
 * Holds the localization key shown when a route target has no district.
 */
namespace Timberborn.DistributionSystemUI
{
  internal static class DistributionLocKeys
  {
    public static readonly string NoDistrictLocKey = "Distribution.NoDistrict";
  }
}
