/*
 * Drives adding a distribution route from a post. Clicking the button starts an object-picking
 * tool for DropOffPoint objects. Picking a point opens the good selection box, and confirming a
 * good adds the route and runs the caller's callback. Initialize must be called before
 * UpdateRemainingRouteSlots, since it caches the button. The post comes from a provider evaluated
 * at each click, not at initialization.
 */
using System;
using Timberborn.DistributionSystem;
using Timberborn.Goods;
using Timberborn.Localization;
using Timberborn.PickObjectToolSystem;
using Timberborn.SelectionSystem;
using Timberborn.ToolSystem;
using UnityEngine;
using UnityEngine.UIElements;

namespace Timberborn.DistributionSystemUI
{
    internal class NewDistributionRouteButton
    {
        private static readonly string PickDropOffPointTipLocKey = "Distribution.PickDropOffPointTip";

        private static readonly string PickDropOffPointTitleLocKey = "Distribution.PickDropOffPointTitle";

        private static readonly string PickDropOffPointWarningLocKey = "Distribution.PickDropOffPointWarning";

        private static readonly string AddNewRouteLocKey = "Distribution.AddNewRoute";

        private readonly GoodSelectionBox _goodSelectionBox;

        private readonly ILoc _loc;

        private readonly PickObjectTool _pickObjectTool;

        private readonly SelectionManager _selectionManager;

        private readonly ToolManager _toolManager;

        private Button _button;

        public NewDistributionRouteButton(GoodSelectionBox goodSelectionBox, ILoc loc, PickObjectTool pickObjectTool, SelectionManager selectionManager, ToolManager toolManager)
        {
            _goodSelectionBox = goodSelectionBox;
            _loc = loc;
            _pickObjectTool = pickObjectTool;
            _selectionManager = selectionManager;
            _toolManager = toolManager;
        }

        public void Initialize(VisualElement root, Func<DistributionPost> distributionPostProvider, System.Action createdRouteCallback)
        {
            _button = root.Q<Button>("NewRouteButton");
            // The provider is called on each click, so the route is added to whichever post it
            // returns at that moment.
            _button.clicked += delegate
            {
                StartNewRouteAddition(distributionPostProvider(), createdRouteCallback);
            };
        }

        public void StopRouteAddition()
        {
            // Switches tools only while the picking tool is active, so any other active tool is
            // left alone.
            if (_toolManager.ActiveTool == _pickObjectTool)
            {
                _toolManager.SwitchToDefaultTool();
            }
        }

        public void UpdateRemainingRouteSlots(int currentRoutes, int maxRoutes)
        {
            // Example: with 2 of 3 routes, the label ends in (2/3) and the button stays enabled;
            // at 3/3 it is disabled.
            _button.text = $"{_loc.T(AddNewRouteLocKey)} ({currentRoutes}/{maxRoutes})";
            _button.SetEnabled(currentRoutes < maxRoutes);
        }

        private void StartNewRouteAddition(DistributionPost distributionPost, System.Action createdRouteCallback)
        {
            // The validator and completion callbacks capture this post and this callback, so each
            // click carries its own route target.
            _pickObjectTool.StartPicking<DropOffPoint>(_loc.T(PickDropOffPointTitleLocKey), _loc.T(PickDropOffPointTipLocKey), (GameObject gameObject) => ValidateDropOffPoint(distributionPost, gameObject), delegate(GameObject dropOffPoint)
            {
                FinishDropOffPointSelection(distributionPost, dropOffPoint, createdRouteCallback);
            });
            _selectionManager.Select(distributionPost.gameObject);
        }

        private string ValidateDropOffPoint(DistributionPost distributionPost, GameObject gameObject)
        {
            DropOffPoint dropOffPoint = gameObject.GetComponent<DropOffPoint>();
            // The localized warning is returned when the post cannot complete a route to this
            // point, and the picking tool receives it as the validation result.
            if (!distributionPost.CanCompleteRoute(dropOffPoint))
            {
                return _loc.T(PickDropOffPointWarningLocKey);
            }
            return "";
        }

        private void FinishDropOffPointSelection(DistributionPost distributionPost, GameObject dropOffPoint, System.Action createdRouteCallback)
        {
            // The component is read once here and captured for use when the good is confirmed.
            DropOffPoint dropOffPointComponent = dropOffPoint.GetComponent<DropOffPoint>();
            _goodSelectionBox.Show(delegate(GoodSpecification good)
            {
                FinishGoodSelection(distributionPost, dropOffPointComponent, good, createdRouteCallback);
            });
        }

        private static void FinishGoodSelection(DistributionPost distributionPost, DropOffPoint dropOffPoint, GoodSpecification goodSpecification, System.Action createdRouteCallback)
        {
            // Runs only when the good box is confirmed with a selection; cancelling adds no route
            // and skips the callback.
            distributionPost.AddRoute(dropOffPoint, goodSpecification);
            createdRouteCallback();
        }
    }
}
