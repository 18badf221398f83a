/*
 * Shows a moisture status line in the entity panel for a selected living natural resource that can
 * be watered. InitializeFragment must run first, since it creates the root and label the other
 * methods use. ShowFragment caches the entity's components, UpdateFragment rewrites the text on
 * each call, and ClearFragment drops the cached references and hides the panel.
 */
using Timberborn.CoreUIT;
using Timberborn.EntityPanelSystem;
using Timberborn.Localization;
using Timberborn.NaturalResourcesLifeCycle;
using Timberborn.NaturalResourcesMoisture;
using Timberborn.SoilMoistureSystem;
using UnityEngine;
using UnityEngine.UIElements;

namespace Timberborn.NaturalResourcesMoistureUI
{
  internal class NaturalResourceMoistureFragment : IEntityPanelFragment
  {
    private const string DriedLocKey = "NaturalResources.Dried";
    private const string DryingLocKey = "NaturalResources.Drying";
    private const string WateredLocKey = "NaturalResources.Watered";
    private readonly VisualElementLoader _visualElementLoader;
    private readonly ILoc _loc;

    private Label _description;
    private WateredLivingNaturalResource _wateredLivingNaturalResource;
    private DryObject _dryObject;
    private LivingNaturalResource _livingNaturalResource;

    private VisualElement _root;

    public NaturalResourceMoistureFragment(VisualElementLoader visualElementLoader, ILoc loc)
    {
      _visualElementLoader = visualElementLoader;
      _loc = loc;
    }

    public VisualElement InitializeFragment()
    {
      // The layout comes from the GoodCarrierFragment asset, and only its label named Text is
      // used.
      _root = _visualElementLoader.LoadVisualElement("Master/EntityPanel/GoodCarrierFragment");
      _description = _root.Q<Label>("Text");
      _root.ToggleDisplayStyle(visible: false);
      return _root;
    }

    public void ShowFragment(GameObject entity)
    {
      _wateredLivingNaturalResource = entity.GetComponent<WateredLivingNaturalResource>();
      // Without this component the cached fields stay as ClearFragment left them, so
      // UpdateFragment does nothing and the panel stays hidden.
      if (!_wateredLivingNaturalResource)
      {
        return;
      }

      // These two components are cached for BuildDescription.
      _dryObject = entity.GetComponent<DryObject>();
      _livingNaturalResource = entity.GetComponent<LivingNaturalResource>();
      _root.ToggleDisplayStyle(visible: true);
    }

    public void ClearFragment()
    {
      _wateredLivingNaturalResource = null;
      _dryObject = null;
      _livingNaturalResource = null;
      _root.ToggleDisplayStyle(visible: false);
    }

    public void UpdateFragment()
    {
      if (!_wateredLivingNaturalResource)
      {
        return;
      }

      string text = BuildDescription();
      _description.text = text;
      // An empty text, as for a dead resource that did not dry out, hides the whole fragment.
      _root.ToggleDisplayStyle(!string.IsNullOrEmpty(text));
    }

    private string BuildDescription()
    {
      // Death is checked first, so a dead resource never shows the drying countdown even if it is
      // still dry.
      if (_livingNaturalResource.IsDead)
      {
        if (_wateredLivingNaturalResource.DriedOut)
        {
          return _loc.T(DriedLocKey);
        }

        return "";
      }

      if (_dryObject.IsDry)
      {
        // DaysLeft is shown with one decimal place, so 2.36 days becomes "2.4".
        return _loc.T(DryingLocKey, $"{_wateredLivingNaturalResource.DaysLeft:0.0}");
      }

      return _loc.T(WateredLocKey);
    }
  }
}
