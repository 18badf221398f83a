/*
 * Looks up a route row's warning and paused icons by name once, when the view is built. Each
 * Update call then rereads the route's state and shows or hides each icon to match.
 */
using Timberborn.CoreUIT;
using Timberborn.DistributionSystem;
using UnityEngine.UIElements;

namespace Timberborn.DistributionSystemUI
{
  /// <summary>
  /// Keeps a route's warning and paused icons in step with that route.
  /// </summary>
  internal class DistributionRouteView
  {
    private readonly DistributionRoute _distributionRoute;

    private readonly VisualElement _warningIcon;

    private readonly VisualElement _pausedIcon;

    public DistributionRouteView(DistributionRoute distributionRoute, VisualElement visualElement)
    {
      _distributionRoute = distributionRoute;
      _warningIcon = visualElement.Q("WarningIcon");
      _pausedIcon = visualElement.Q("PausedIcon");
    }

    public void Update(bool forceProblem = false)
    {
      // The warning shows when the route reports a problem or when the caller passes forceProblem,
      // which defaults to false.
      _warningIcon.ToggleDisplayStyle(_distributionRoute.HasProblemInstant || forceProblem);
      _pausedIcon.ToggleDisplayStyle(_distributionRoute.IsPaused);
    }
  }
}
