/*
 * Top-band panel fragment that shows the text EntityStateDescriptionService gives for the selected
 * entity, and hides itself while that text is empty.
 */
using Timberborn.CoreUIT;
using UnityEngine;
using UnityEngine.UIElements;

namespace Timberborn.EntityPanelSystem
{
  internal class EntityStateDescriptionFragment : IEntityPanelFragment
  {
    private readonly EntityStateDescriptionService _entityStateDescriptionService;
    private readonly VisualElementLoader _visualElementLoader;
    private VisualElement _root;
    private Label _text;
    private GameObject _entity;

    public EntityStateDescriptionFragment(EntityStateDescriptionService entityStateDescriptionService,
                                          VisualElementLoader visualElementLoader)
    {
      _entityStateDescriptionService = entityStateDescriptionService;
      _visualElementLoader = visualElementLoader;
    }

    public VisualElement InitializeFragment()
    {
      // Must run before any other member, because it sets _root and _text, which the other members
      // dereference.
      _root = _visualElementLoader.LoadVisualElement("Master/EntityPanel/EntityStateDescriptionFragment");
      _text = _root.Q<Label>("Text");
      // Starts hidden; UpdateFragment shows it once a description is non-empty.
      _root.ToggleDisplayStyle(false);
      return _root;
    }

    public void ShowFragment(GameObject entity)
    {
      // Only stores the entity; the text appears on the next per-frame UpdateFragment.
      _entity = entity;
    }

    public void ClearFragment()
    {
      _entity = null;
      // Refreshes at once because EntityPanel stops calling UpdateFragment after an unselect, so
      // the old text would otherwise stay visible.
      UpdateFragment();
    }

    public void UpdateFragment()
    {
      // Unity's object truth test is also false for a destroyed entity, so an entity deleted while
      // selected yields empty text and the fragment hides.
      _text.text = _entity ? _entityStateDescriptionService.Describe(_entity) : "";
      _root.ToggleDisplayStyle(_text.text.Length > 0);
    }
  }
}
