/*
 * Lets a caller pick one game object that carries component T. StartPicking activates this tool,
 * shows its panel, and stores the filter, validator and callback; Pick is then fed candidate
 * objects. A candidate passes when it has T and the validator returns no warning. The tool then
 * switches back to the default tool and hands the object to the callback. Exit hides the panel.
 */
using System;
using Timberborn.ToolSystem;
using UnityEngine;

namespace Timberborn.PickObjectToolSystem
{
  public class PickObjectTool : Tool
  {
    private readonly ToolManager _toolManager;
    private readonly PickObjectToolPanel _pickObjectToolPanel;
    /// <summary>
    /// Set by StartPicking, which must run before Pick.
    /// </summary>
    private Func<GameObject, bool> _isPickable;
    private Func<GameObject, string> _validate;
    private Action<GameObject> _callback;

    public PickObjectTool(ToolManager toolManager, PickObjectToolPanel pickObjectToolPanel)
    {
      _toolManager = toolManager;
      _pickObjectToolPanel = pickObjectToolPanel;
    }

    public void StartPicking<T>(string title, string tip, Func<GameObject, string> validate, Action<GameObject> callback)
    {
      _toolManager.SwitchTool(this);
      _pickObjectToolPanel.Show(title, tip);
      _isPickable = gameObject => gameObject.GetComponent<T>() != null;
      _validate = validate;
      _callback = callback;
    }

    public void Pick(GameObject gameObject)
    {
      if (!_isPickable(gameObject))
      {
        return;
      }
      // A null or empty result accepts the object. Any other text is shown in the panel and keeps
      // this tool active.
      string warning = _validate(gameObject);
      // Runs on every pickable candidate, so an accepted pick also clears a warning left by an
      // earlier rejection.
      _pickObjectToolPanel.ShowWarning(warning);
      if (string.IsNullOrEmpty(warning))
      {
        // Switched first, so the callback may start another tool.
        _toolManager.SwitchToDefaultTool();
        _callback(gameObject);
      }
    }

    public override void Exit()
    {
      _pickObjectToolPanel.Hide();
    }
  }
}
