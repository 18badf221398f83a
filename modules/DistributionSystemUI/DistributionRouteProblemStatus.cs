/*
 * Decorates a distribution post with a status that is active while any of its routes reports a
 * problem. Once the post is finished, the status is evaluated, registered with the entity's
 * StatusSubject and re-evaluated on each RouteInstantProblemToggled event until the finished state
 * is left.
 */
using Bindito.Core;
using Timberborn.Common;
using Timberborn.ConstructibleSystem;
using Timberborn.DistributionSystem;
using Timberborn.Localization;
using Timberborn.StatusSystem;
using UnityEngine;

namespace Timberborn.DistributionSystemUI
{
  internal class DistributionRouteProblemStatus : MonoBehaviour, IFinishedStateListener
  {
    private static readonly string RouteProblemAlertLocKey = "Distribution.RouteProblemAlert";

    private static readonly string RouteProblemPanelLocKey = "Distribution.RouteProblemPanel";

    private ILoc _loc;

    private DistributionPost _distributionPost;

    private StatusToggle _routeProblemStatus;

    [Inject]
    public void InjectDependencies(ILoc loc)
    {
      _loc = loc;
    }

    /// <summary>
    /// Uses _loc, so dependencies must already be injected when Awake runs.
    /// </summary>
    private void Awake()
    {
      _distributionPost = GetComponent<DistributionPost>();
      _routeProblemStatus = StatusToggle.CreateNormalStatusWithAlertAndFloatingIcon("DistributionRouteProblem", _loc.T(RouteProblemPanelLocKey), _loc.T(RouteProblemAlertLocKey));
    }

    public void OnEnterFinishedState()
    {
      // Evaluated before registration so the status starts in the correct state instead of waiting
      // for the first toggle event.
      UpdateStatus();
      GetComponent<StatusSubject>().RegisterStatus(_routeProblemStatus);
      _distributionPost.RouteInstantProblemToggled += OnRouteInstantProblemToggled;
    }

    public void OnExitFinishedState()
    {
      _distributionPost.RouteInstantProblemToggled -= OnRouteInstantProblemToggled;
    }

    private bool AnyRouteHasProblemInstant
    {
      get
      {
        // False for a post with no routes, which deactivates the status.
        return _distributionPost.DistributionRoutes.FastAny(route => route.HasProblemInstant);
      }
    }

    private void OnRouteInstantProblemToggled(object sender, System.EventArgs e)
    {
      UpdateStatus();
    }

    private void UpdateStatus()
    {
      if (AnyRouteHasProblemInstant)
        _routeProblemStatus.Activate();
      else
        _routeProblemStatus.Deactivate();
    }
  }
}
