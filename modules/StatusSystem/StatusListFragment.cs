/*
 * Entity panel fragment that lists the descriptions of the shown entity's active statuses as
 * labels. ShowFragment only stores the StatusSubject. UpdateFragment rebuilds the labels and shows
 * the fragment only when at least one exists. ClearFragment drops the subject and hides the
 * fragment.
 */
using Timberborn.CoreUIT;
using Timberborn.EntityPanelSystem;
using UnityEngine;
using UnityEngine.UIElements;

namespace Timberborn.StatusSystem
{
  internal class StatusListFragment : IEntityPanelFragment
  {
    private VisualElement _root;
    private StatusSubject _statusSubject;

    public VisualElement InitializeFragment()
    {
      _root = new VisualElement { name = "StatusListFragment" };
      _root.ToggleDisplayStyle(visible: false);
      return _root;
    }

    public void ShowFragment(GameObject entity)
    {
      _statusSubject = entity.GetComponent<StatusSubject>();
    }

    public void ClearFragment()
    {
      _statusSubject = null;
      _root.Clear();
      _root.ToggleDisplayStyle(visible: false);
    }

    public void UpdateFragment()
    {
      _root.Clear();
      // Unity's bool check is false for a missing or destroyed component, so entities without a
      // StatusSubject leave the fragment empty and hidden.
      if (_statusSubject)
      {
        foreach (StatusToggle statusToggle in _statusSubject.ActiveStatuses)
        {
          _root.Add(new Label { text = statusToggle.Description });
        }
      }
      _root.ToggleDisplayStyle(visible: _root.childCount > 0);
    }
  }
}
