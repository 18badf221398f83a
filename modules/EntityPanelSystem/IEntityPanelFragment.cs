/*
 * EntityPanel calls InitializeFragment once at load, then ShowFragment on select, UpdateFragment
 * every frame while selected, and ClearFragment on unselect.
 */
using UnityEngine;
using UnityEngine.UIElements;

namespace Timberborn.EntityPanelSystem
{
  public interface IEntityPanelFragment
  {
    VisualElement InitializeFragment();

    void ShowFragment(GameObject entity);

    void ClearFragment();

    void UpdateFragment();
  }
}
