/*
 * Shows a distribution post's routes as a scrollable list, one view per route, with a label when
 * there are none and a button for adding routes. The list is rebuilt from the post's current
 * routes whenever a route is added or removed. UpdateFragment refreshes each view's state and runs
 * a delayed scroll to the newest entry after an addition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Timberborn.Common;
using Timberborn.CoreUIT;
using Timberborn.DistributionSystem;
using UnityEngine.UIElements;

namespace Timberborn.DistributionSystemUI
{
  internal class DistributionPostFragmentRoutes
  {
    private readonly DistributionRouteViewFactory _distributionRouteViewFactory;

    private readonly NewDistributionRouteButton _newDistributionRouteButton;

    private readonly List<DistributionRouteView> _establishedRouteViews = new List<DistributionRouteView>();

    private DistributionPost _distributionPost;

    private ScrollView _routeSlots;

    private Label _noRoutes;

    /// <summary>
    /// Number of UpdateFragment calls left before the list scrolls to its last child; zero means no
    /// scroll is pending.
    /// </summary>
    private int _updatesToScrollToBottom;

    public DistributionPostFragmentRoutes(DistributionRouteViewFactory distributionRouteViewFactory, NewDistributionRouteButton newDistributionRouteButton)
    {
      _distributionRouteViewFactory = distributionRouteViewFactory;
      _newDistributionRouteButton = newDistributionRouteButton;
    }

    public void InitializeFragment(VisualElement root)
    {
      _routeSlots = root.Q<ScrollView>("RouteSlots");
      _routeSlots.verticalScrollerVisibility = ScrollerVisibility.AlwaysVisible;
      _noRoutes = root.Q<Label>("NoRoutes");
      // The button gets a getter rather than the post itself, so it always reads the currently
      // bound post, which is null after ClearFragment.
      _newDistributionRouteButton.Initialize(root, () => _distributionPost, delegate {
        ResetRoutes();
        ScrollToBottom();
      });
    }

    public void ShowFragment(DistributionPost distributionPost)
    {
      _distributionPost = distributionPost;
      AddAllRouteViews();
    }

    public void ClearFragment()
    {
      _distributionPost = null;
      RemoveAllRouteViews();
      _newDistributionRouteButton.StopRouteAddition();
    }

    public void UpdateFragment()
    {
      UpdateRouteViews();
      UpdateScrollingToBottom();
    }

    /// <summary>
    /// Rebuilds every view and refreshes them at once, so added or removed routes appear without
    /// waiting for the next panel update.
    /// </summary>
    private void ResetRoutes()
    {
      RemoveAllRouteViews();
      AddAllRouteViews();
      UpdateFragment();
    }

    private void AddAllRouteViews()
    {
      System.Collections.ObjectModel.ReadOnlyCollection<DistributionRoute> distributionRoutes = _distributionPost.DistributionRoutes;
      foreach (DistributionRoute distributionRoute in distributionRoutes)
      {
        VisualElement visualElement = _distributionRouteViewFactory.CreateFilledToDropOffPoint(distributionRoute, delegate { ResetRoutes(); });
        _routeSlots.Add(visualElement);
        _establishedRouteViews.Add(new DistributionRouteView(distributionRoute, visualElement));
      }
      _newDistributionRouteButton.UpdateRemainingRouteSlots(distributionRoutes.Count, _distributionPost.MaxRoutes);
      _noRoutes.ToggleDisplayStyle(distributionRoutes.IsEmpty());
    }

    private void RemoveAllRouteViews()
    {
      _routeSlots.Clear();
      _establishedRouteViews.Clear();
    }

    private void UpdateRouteViews()
    {
      // When the post can complete none of its routes, every view is told to show a problem.
      bool forceProblem = !_distributionPost.CanCompleteAnyRouteInstant;
      foreach (DistributionRouteView establishedRouteView in _establishedRouteViews)
        establishedRouteView.Update(forceProblem);
    }

    private void ScrollToBottom()
    {
      // After an addition, ResetRoutes has already run its own UpdateFragment, so the next update
      // lowers this to 1 and the one after that scrolls.
      _updatesToScrollToBottom = 2;
    }

    private void UpdateScrollingToBottom()
    {
      // The counter is decremented only while positive, and the scroll happens on the call that
      // reaches zero; the child count check is needed because Last throws on an empty sequence.
      if (_updatesToScrollToBottom > 0 && --_updatesToScrollToBottom == 0 && _routeSlots.childCount > 0)
        _routeSlots.ScrollTo(_routeSlots.Children().Last());
    }
  }
}
