/*
 * Unity component that forwards each frame's Update to EntityPanel.UpdateFragments.
 * EntityPanel.Load adds it through the instantiator, which injects the panel.
 */
using Bindito.Core;
using UnityEngine;

namespace Timberborn.EntityPanelSystem
{
  public class EntityPanelUpdater : MonoBehaviour
  {
    private EntityPanel _entityPanel;

    [Inject]
    public void InjectDependencies(EntityPanel entityPanel)
    {
      _entityPanel = entityPanel;
    }

    private void Update()
    {
      _entityPanel.UpdateFragments();
    }
  }
}
