/*
 * Modal overlay that lets the player pick one good from the good service's specifications and
 * hands the choice to a callback. Show stores the callback and pushes the box onto the panel stack
 * as an overlay. GetPanel builds the UI and reloads the good list. Confirming passes the selected
 * good to the callback. Both confirm and cancel clear the callback and pop the box.
 */
using System;
using System.Collections.Generic;
using Timberborn.CoreUIT;
using Timberborn.Goods;
using Timberborn.Localization;
using UnityEngine;
using UnityEngine.UIElements;

namespace Timberborn.DistributionSystemUI
{
    internal class GoodSelectionBox : IPanelController
    {
        private readonly VisualElementLoader _visualElementLoader;

        private readonly IGoodService _goodService;

        private readonly ILoc _loc;

        private readonly PanelStack _panelStack;

        /// <summary>
        /// Backing list for the ListView; its indexes match the rows, so SelectedGood and
        /// BindListItem index it directly.
        /// </summary>
        private readonly List<GoodSpecification> _goods = new List<GoodSpecification>();

        private ListView _goodListView;

        private Button _confirmButton;

        private System.Action<GoodSpecification> _callback;

        private GoodSpecification SelectedGood
        {
            get
            {
                // selectedIndex is negative when no row is selected, so this yields null instead
                // of indexing out of range.
                if (_goodListView.selectedIndex < 0)
                {
                    return null;
                }
                return _goods[_goodListView.selectedIndex];
            }
        }

        public GoodSelectionBox(VisualElementLoader visualElementLoader, IGoodService goodService, ILoc loc, PanelStack panelStack)
        {
            _visualElementLoader = visualElementLoader;
            _goodService = goodService;
            _loc = loc;
            _panelStack = panelStack;
        }

        public void Show(System.Action<GoodSpecification> callback)
        {
            _callback = callback;
            _panelStack.PushOverlay(this);
        }

        public VisualElement GetPanel()
        {
            VisualElement visualElement = _visualElementLoader.LoadVisualElement("Master/GoodSelection/GoodSelectionBox");
            _confirmButton = visualElement.Q<Button>("ConfirmButton");
            _confirmButton.clicked += delegate
            {
                OnUIConfirmed();
            };
            visualElement.Q<Button>("CancelButton").clicked += OnUICancelled;
            // Refilled on each GetPanel call, so the list matches what the good service returns
            // when the panel is built.
            _goods.Clear();
            _goods.AddRange(_goodService.GetGoodSpecifications());
            _goodListView = visualElement.Q<ListView>("GoodList");
            _goodListView.makeItem = () => _visualElementLoader.LoadVisualElement("Master/GoodSelection/GoodSelectionBoxListItem");
            _goodListView.bindItem = BindListItem;
            _goodListView.itemsSource = _goods;
            _goodListView.onSelectionChange += delegate
            {
                UpdateConfirmButton();
            };
            return visualElement;
        }

        public bool OnUIConfirmed()
        {
            // The callback runs only when a row is selected; either way the box then closes
            // through OnUICancelled.
            if (SelectedGood)
            {
                _callback(SelectedGood);
            }
            OnUICancelled();
            return false;
        }

        public void OnUICancelled()
        {
            // Cleared before popping so a later confirm cannot reach a callback from an earlier
            // Show.
            _callback = null;
            _panelStack.Pop(this);
        }

        private void BindListItem(VisualElement visualElement, int i)
        {
            GoodSpecification goodSpecification = _goods[i];
            visualElement.Q<Image>("GoodIcon").sprite = goodSpecification.Icon;
            visualElement.Q<Label>("GoodName").text = _loc.T(goodSpecification.DisplayNameLocKey);
        }

        private void UpdateConfirmButton()
        {
            // Confirm is enabled only while a row is selected and is re-evaluated on every
            // selection change.
            _confirmButton.SetEnabled(SelectedGood);
        }
    }
}
