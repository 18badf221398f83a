/*
 * Entity panel fragment that, for a selected entity with a DropOffPoint component, lists that
 * point's distribution routes and opens the district's distribution limits box. InitializeFragment
 * must run first, because it builds the UI and caches its elements. ShowFragment then captures the
 * component and builds one view per route. UpdateFragment refreshes those views, the limits button
 * and visibility on each call, and ClearFragment drops the reference and hides the panel.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Timberborn.Common;
using Timberborn.CoreUIT;
using Timberborn.DistributionSystem;
using Timberborn.EntityPanelSystem;
using UnityEngine;
using UnityEngine.UIElements;

namespace Timberborn.DistributionSystemUI
{
    internal class DropOffPointFragment : IEntityPanelFragment
    {
        private readonly VisualElementLoader _visualElementLoader;

        private readonly DistrictDistributionLimitsBox _districtDistributionLimitsBox;

        private readonly DistributionRouteViewFactory _distributionRouteViewFactory;

        /// <summary>
        /// One view per route, rebuilt together with the children of _routes in UpdateRoutes and
        /// refreshed on each UpdateFragment.
        /// </summary>
        private readonly List<DistributionRouteView> _routeViews = new List<DistributionRouteView>();

        private VisualElement _root;

        private Button _distributionLimitsBoxButton;

        private DropOffPoint _dropOffPoint;

        private ScrollView _routes;

        private Label _noRoutesMessage;

        public DropOffPointFragment(VisualElementLoader visualElementLoader, DistrictDistributionLimitsBox districtDistributionLimitsBox, DistributionRouteViewFactory distributionRouteViewFactory)
        {
            _visualElementLoader = visualElementLoader;
            _districtDistributionLimitsBox = districtDistributionLimitsBox;
            _distributionRouteViewFactory = distributionRouteViewFactory;
        }

        public VisualElement InitializeFragment()
        {
            _root = _visualElementLoader.LoadVisualElement("Master/EntityPanel/DropOffPointFragment");
            // Starts hidden; UpdateFragment shows it only once a drop-off point is set and that
            // component is enabled.
            _root.ToggleDisplayStyle(visible: false);
            _routes = _root.Q<ScrollView>("Routes");
            _distributionLimitsBoxButton = _root.Q<Button>("DistributionLimitsButton");
            _distributionLimitsBoxButton.clicked += ShowDistrictDistributionLimitsBox;
            _noRoutesMessage = _root.Q<Label>("NoRoutes");
            return _root;
        }

        public void ShowFragment(GameObject entity)
        {
            _dropOffPoint = entity.GetComponent<DropOffPoint>();
            // Unity's bool conversion is false when the entity has no DropOffPoint, so no routes
            // are built and UpdateFragment does nothing.
            if (_dropOffPoint)
            {
                UpdateRoutes();
            }
        }

        public void ClearFragment()
        {
            _dropOffPoint = null;
            _root.ToggleDisplayStyle(visible: false);
        }

        public void UpdateFragment()
        {
            if (_dropOffPoint)
            {
                UpdateCreatedViews();
                // The limits button is usable only while the point has an instant district, which
                // ShowDistrictDistributionLimitsBox reads.
                _distributionLimitsBoxButton.SetEnabled(_dropOffPoint.InstantDistrict);
                // Visibility follows the component's enabled flag on every update.
                _root.ToggleDisplayStyle(_dropOffPoint.enabled);
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch by clearing both the scroll view and the view list, then
        /// adding one element per route. Because it passes itself as the callback, a route element
        /// can trigger a full rebuild. It ends with UpdateFragment so the new views, button and
        /// visibility are refreshed at once rather than on the next update.
        /// </summary>
        private void UpdateRoutes()
        {
            ReadOnlyCollection<DistributionRoute> distributionRoutes = _dropOffPoint.DistributionRoutes;
            // With zero routes, the no-routes label is shown.
            _noRoutesMessage.ToggleDisplayStyle(distributionRoutes.IsEmpty());
            _routes.Clear();
            _routeViews.Clear();
            foreach (DistributionRoute distributionRoute in distributionRoutes)
            {
                VisualElement visualElement = _distributionRouteViewFactory.CreateFilledToDistributionPost(distributionRoute, UpdateRoutes);
                _routes.Add(visualElement);
                _routeViews.Add(new DistributionRouteView(distributionRoute, visualElement));
            }
            UpdateFragment();
        }

        private void UpdateCreatedViews()
        {
            foreach (DistributionRouteView routeView in _routeViews)
            {
                routeView.Update(false);
            }
        }

        private void ShowDistrictDistributionLimitsBox()
        {
            // Reachable only while the button is enabled, that is, when InstantDistrict was set at
            // the last update.
            _districtDistributionLimitsBox.Show(_dropOffPoint.InstantDistrict.GetComponent<DistrictDistributionLimits>());
        }
    }
}
