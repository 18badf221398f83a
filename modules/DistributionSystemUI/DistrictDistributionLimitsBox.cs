/*
 * Overlay dialog listing the distribution limits for every good in one district. Show records the
 * district's limits and pushes the dialog onto the panel stack. GetPanel builds a new tree from
 * those limits, with the district name, one row per good from the good service and a tooltip
 * button, and the cancel button and OnUICancelled both pop it.
 */
using Timberborn.CoreUIT;
using Timberborn.DistributionSystem;
using Timberborn.GameDistricts;
using Timberborn.Goods;
using UnityEngine.UIElements;

namespace Timberborn.DistributionSystemUI
{
  internal class DistrictDistributionLimitsBox : IPanelController
  {
    private readonly VisualElementLoader _visualElementLoader;

    private readonly IGoodService _goodService;

    private readonly PanelStack _panelStack;

    private readonly DistrictDistributionLimitFactory _districtDistributionLimitFactory;

    private readonly Tooltip _tooltip;

    private static readonly string TooltipLocKey = "Distribution.LowHighTooltip";

    private Label _districtTitle;

    /// <summary>
    /// Set by Show and read by GetPanel, so it must be assigned before the panel is built.
    /// </summary>
    private DistrictDistributionLimits _districtDistributionLimits;

    public DistrictDistributionLimitsBox(VisualElementLoader visualElementLoader, IGoodService goodService, PanelStack panelStack, DistrictDistributionLimitFactory districtDistributionLimitFactory, Tooltip tooltip)
    {
      _visualElementLoader = visualElementLoader;
      _goodService = goodService;
      _panelStack = panelStack;
      _districtDistributionLimitFactory = districtDistributionLimitFactory;
      _tooltip = tooltip;
    }

    public void Show(DistrictDistributionLimits districtDistributionLimits)
    {
      _districtDistributionLimits = districtDistributionLimits;
      _panelStack.PushOverlay(this);
    }

    public VisualElement GetPanel()
    {
      string assetPath = "Master/DistrictDistributionLimits/DistrictDistributionLimitsBox";
      VisualElement visualElement = _visualElementLoader.LoadVisualElement(assetPath);
      // The district name comes from the DistrictCenter on the same object as the limits.
      visualElement.Q<Label>("DistrictName").text = _districtDistributionLimits.GetComponent<DistrictCenter>().DistrictName;
      visualElement.Q<Button>("CancelButton").clicked += OnUICancelled;
      ScrollView scrollView = visualElement.Q<ScrollView>("LimitList");
      foreach (GoodSpecification good in _goodService.GetGoodSpecifications())
      {
        scrollView.Add(_districtDistributionLimitFactory.Create(_districtDistributionLimits, good));
      }
      _tooltip.RegisterLocalizableTooltip(visualElement.Q<VisualElement>("TooltipButton"), TooltipLocKey);
      return visualElement;
    }

    public bool OnUIConfirmed()
    {
      // Confirming does nothing here and returns false.
      return false;
    }

    public void OnUICancelled()
    {
      // Removes this overlay from the panel stack; the Cancel button is wired to this method as
      // well.
      _panelStack.Pop(this);
    }
  }
}
