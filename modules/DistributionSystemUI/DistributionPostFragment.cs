/*
 * Builds the entity panel section for a selected distribution post: a routes tab, a stock tab and
 * a button that opens the district's distribution limits box. InitializeFragment loads the layout
 * once, looks up its controls, hands the same root to the routes and inventory sub-fragments and
 * starts hidden. ShowFragment binds a post and resets to the routes tab, UpdateFragment refreshes
 * both sub-fragments and the root's visibility, and ClearFragment unbinds everything.
 * InitializeFragment must run before the other calls, since they use the elements it stores.
 */
using Timberborn.CoreUIT;
using Timberborn.DistributionSystem;
using Timberborn.EntityPanelSystem;
using UnityEngine;
using UnityEngine.UIElements;

namespace Timberborn.DistributionSystemUI
{
  internal class DistributionPostFragment : IEntityPanelFragment
  {
    /// <summary>
    /// ShowTab sets this USS class on exactly one of the two tab buttons, the active one.
    /// </summary>
    private static readonly string SelectedTabButtonClass = "distribution-post-fragment__tab-button--selected";

    private readonly VisualElementLoader _visualElementLoader;

    private readonly DistrictDistributionLimitsBox _districtDistributionLimitsBox;

    private readonly DistributionPostFragmentRoutes _distributionPostFragmentRoutes;

    private readonly DistributionPostFragmentInventory _distributionPostFragmentInventory;

    /// <summary>
    /// Null when no post is selected; the checks on it use Unity's object truth test, so a
    /// destroyed post also counts as absent.
    /// </summary>
    private VisualElement _root;

    private DistributionPost _distributionPost;

    private Button _routesButton;

    private VisualElement _routesTab;

    private Button _stockButton;

    private VisualElement _stockTab;

    private Button _distributionLimitsBoxButton;

    public DistributionPostFragment(VisualElementLoader visualElementLoader, DistrictDistributionLimitsBox districtDistributionLimitsBox, DistributionPostFragmentRoutes distributionPostFragmentRoutes, DistributionPostFragmentInventory distributionPostFragmentInventory)
    {
      _visualElementLoader = visualElementLoader;
      _districtDistributionLimitsBox = districtDistributionLimitsBox;
      _distributionPostFragmentRoutes = distributionPostFragmentRoutes;
      _distributionPostFragmentInventory = distributionPostFragmentInventory;
    }

    public VisualElement InitializeFragment()
    {
      _root = _visualElementLoader.LoadVisualElement("Master/EntityPanel/DistributionPostFragment/DistributionPostFragment");
      _routesButton = _root.Q<Button>("RoutesButton");
      _routesButton.clicked += delegate {
        ShowRoutesTab();
      };
      _routesTab = _root.Q("RoutesTab");
      _distributionPostFragmentRoutes.InitializeFragment(_root);
      _stockButton = _root.Q<Button>("StockButton");
      _stockButton.clicked += delegate {
        ShowStockTab();
      };
      _stockTab = _root.Q("StockTab");
      _distributionPostFragmentInventory.InitializeFragment(_root);
      _distributionLimitsBoxButton = _root.Q<Button>("DistributionLimitsButton");
      _distributionLimitsBoxButton.clicked += delegate {
        ShowDistrictDistributionLimitsBox();
      };
      // Stays hidden until UpdateFragment finds a post and sets the display from its enabled flag.
      _root.ToggleDisplayStyle(visible: false);
      return _root;
    }

    public void ShowFragment(GameObject entity)
    {
      _distributionPost = entity.GetComponent<DistributionPost>();
      // Entities without a DistributionPost leave the fragment hidden and unbound.
      if (_distributionPost)
      {
        // Each new selection opens on the routes tab, whichever tab was open for the previous
        // post.
        ShowRoutesTab();
        _distributionPostFragmentRoutes.ShowFragment(_distributionPost);
        _distributionPostFragmentInventory.ShowFragment(_distributionPost.Inventory);
      }
    }

    public void ClearFragment()
    {
      _distributionPost = null;
      _distributionPostFragmentRoutes.ClearFragment();
      _distributionPostFragmentInventory.ClearFragment();
      _root.ToggleDisplayStyle(visible: false);
    }

    public void UpdateFragment()
    {
      if (_distributionPost)
      {
        _distributionPostFragmentRoutes.UpdateFragment();
        _distributionPostFragmentInventory.UpdateFragment();
        // The limits button is usable only while the post belongs to a district, which
        // ShowDistrictDistributionLimitsBox relies on to read that district's component.
        _distributionLimitsBoxButton.SetEnabled(_distributionPost.InstantDistrict);
        // Shows the whole fragment only while the post component is enabled.
        _root.ToggleDisplayStyle(_distributionPost.enabled);
      }
    }

    private void ShowDistrictDistributionLimitsBox()
    {
      _districtDistributionLimitsBox.Show(_distributionPost.InstantDistrict.GetComponent<DistrictDistributionLimits>());
    }

    private void ShowRoutesTab()
    {
      ShowTab(stock: false);
    }

    private void ShowStockTab()
    {
      ShowTab(stock: true);
    }

    /// <summary>
    /// With stock true, the stock button gets the selected class and the stock tab is displayed,
    /// while the routes button and tab get the opposite.
    /// </summary>
    private void ShowTab(bool stock)
    {
      _routesButton.EnableInClassList(SelectedTabButtonClass, !stock);
      _routesTab.ToggleDisplayStyle(!stock);
      _stockButton.EnableInClassList(SelectedTabButtonClass, stock);
      _stockTab.ToggleDisplayStyle(stock);
    }
  }
}
