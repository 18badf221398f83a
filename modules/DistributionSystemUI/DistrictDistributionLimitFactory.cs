/*
 * Builds one row of the district distribution limits box for a single good, showing its localized
 * name, icon and current district stock next to editable low and high limit fields. The low and
 * high limit views are created first and then given references to each other, so neither is
 * initialized until both exist.
 */
using Timberborn.CoreUIT;
using Timberborn.DistributionSystem;
using Timberborn.Goods;
using Timberborn.InventorySystem;
using Timberborn.Localization;
using UnityEngine.UIElements;

namespace Timberborn.DistributionSystemUI
{
  internal class DistrictDistributionLimitFactory
  {
    private readonly VisualElementLoader _visualElementLoader;

    private readonly ILoc _loc;

    public DistrictDistributionLimitFactory(VisualElementLoader visualElementLoader, ILoc loc)
    {
      _visualElementLoader = visualElementLoader;
      _loc = loc;
    }

    public VisualElement Create(DistrictDistributionLimits districtDistributionLimits, GoodSpecification good)
    {
      string assetPath = "Master/DistrictDistributionLimits/DistrictDistributionLimitsBoxListItem";
      VisualElement visualElement = _visualElementLoader.LoadVisualElement(assetPath);
      visualElement.Q<Label>("GoodName").text = _loc.T(good.DisplayNameLocKey);
      // Takes the first Image in the row, since no name is given.
      visualElement.Q<Image>().sprite = good.Icon;
      // The stock amount is read once when the row is built; this class does not refresh it later.
      int amountInStock = districtDistributionLimits.GetComponent<DistrictGoods>().AmountInStockInstant(good);
      visualElement.Q<Label>("GoodAmount").text = amountInStock.ToString();
      LowDistributionLimitView lowDistributionLimitView = CreateLowDistributionLimitView(districtDistributionLimits, visualElement, good);
      HighDistributionLimitView highDistributionLimitView = CreateHighDistributionLimitView(districtDistributionLimits, visualElement, good);
      lowDistributionLimitView.Initialize(highDistributionLimitView);
      highDistributionLimitView.Initialize(lowDistributionLimitView);
      return visualElement;
    }

    private static LowDistributionLimitView CreateLowDistributionLimitView(DistrictDistributionLimits districtDistributionLimits, VisualElement item, GoodSpecification good)
    {
      TextField lowLimit = item.Q<TextField>("LowLimit");
      return new LowDistributionLimitView(districtDistributionLimits, good, lowLimit);
    }

    /// <summary>
    /// The high limit view also receives the toggle that enables that limit, which the low limit
    /// view has no counterpart for.
    /// </summary>
    private static HighDistributionLimitView CreateHighDistributionLimitView(DistrictDistributionLimits districtDistributionLimits, VisualElement item, GoodSpecification good)
    {
      TextField highLimit = item.Q<TextField>("HighLimit");
      Toggle highLimitEnabledToggle = item.Q<Toggle>("HighLimitEnabledToggle");
      return new HighDistributionLimitView(districtDistributionLimits, good, highLimit, highLimitEnabledToggle);
    }
  }
}
