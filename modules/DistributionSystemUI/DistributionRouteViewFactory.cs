/*
 * Builds the view for one distribution route: a target button labeled with the target's district,
 * the good's icon, a cancel button and tooltips for the warning and paused icons. The two public
 * methods differ only in which end of the route becomes the target, the start post or the end
 * drop-off point, and both delegate to CreateFilled.
 */
using System;
using Timberborn.CoreUIT;
using Timberborn.DistributionSystem;
using Timberborn.Localization;
using Timberborn.SelectionSystem;
using UnityEngine;
using UnityEngine.UIElements;

namespace Timberborn.DistributionSystemUI
{
  internal class DistributionRouteViewFactory
  {
    private static readonly string RouteProblemLocKey = "Distribution.RouteProblemAlert";

    private static readonly string RoutePausedLocKey = "Distribution.RoutePaused";

    private readonly VisualElementLoader _visualElementLoader;

    private readonly ILoc _loc;

    private readonly SelectionManager _selectionManager;

    private readonly Tooltip _tooltip;

    public DistributionRouteViewFactory(VisualElementLoader visualElementLoader, ILoc loc, SelectionManager selectionManager, Tooltip tooltip)
    {
      _visualElementLoader = visualElementLoader;
      _loc = loc;
      _selectionManager = selectionManager;
      _tooltip = tooltip;
    }

    public VisualElement CreateFilledToDistributionPost(DistributionRoute distributionRoute, Action removedRouteCallback)
    {
      DistributionPost start = distributionRoute.Start;
      return CreateFilled(distributionRoute, start.gameObject, start.InstantDistrict, removedRouteCallback);
    }

    public VisualElement CreateFilledToDropOffPoint(DistributionRoute distributionRoute, Action removedRouteCallback)
    {
      DropOffPoint end = distributionRoute.End;
      return CreateFilled(distributionRoute, end.gameObject, end.InstantDistrict, removedRouteCallback);
    }

    private VisualElement CreateFilled(DistributionRoute distributionRoute, GameObject target, GameDistricts.DistrictCenter targetDistrict, Action removedRouteCallback)
    {
      VisualElement visualElement = _visualElementLoader.LoadVisualElement("Master/EntityPanel/DistributionPostFragment/DistributionRoute");
      Button button = visualElement.Q<Button>("Target");
      // A target outside any district gets the localized no-district text wrapped in bold
      // rich-text tags instead of a district name.
      button.text = (targetDistrict ? targetDistrict.DistrictName : ("<b>" + _loc.T(DistributionLocKeys.NoDistrictLocKey) + "</b>"));
      button.clicked += delegate {
        // Clicking the target moves the selection focus to that end of the route.
        _selectionManager.FocusOn(target);
      };
      visualElement.Q<Image>("Good").sprite = distributionRoute.Good.Icon;
      // Cancelling removes the route from its start post and only then invokes the callback, so a
      // caller that rebuilds its list reads the post without this route.
      visualElement.Q<Button>("CancelButton").clicked += delegate {
        distributionRoute.Start.RemoveRoute(distributionRoute);
        removedRouteCallback();
      };
      _tooltip.RegisterLocalizableTooltip(visualElement.Q<VisualElement>("WarningIcon"), RouteProblemLocKey);
      _tooltip.RegisterLocalizableTooltip(visualElement.Q<VisualElement>("PausedIcon"), RoutePausedLocKey);
      return visualElement;
    }
  }
}
