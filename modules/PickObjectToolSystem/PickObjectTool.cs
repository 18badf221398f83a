using System;
using Timberborn.ToolSystem;
using UnityEngine;

namespace Timberborn.PickObjectToolSystem
{
  public class PickObjectTool : Tool
  {
    private readonly ToolManager _toolManager;
    private readonly PickObjectToolPanel _pickObjectToolPanel;
    private Func<GameObject, bool> _isPickable;
    private Func<GameObject, string> _validate;
    private Action<GameObject> _callback;

    public PickObjectTool(ToolManager toolManager, PickObjectToolPanel pickObjectToolPanel)
    {
      _toolManager = toolManager;
      _pickObjectToolPanel = pickObjectToolPanel;
    }

    public string Warning { get; private set; }

    public void StartPicking<T>(string title, string tip, Func<GameObject, string> validate, Action<GameObject> callback)
    {
      _toolManager.SwitchTool(this);
      Warning = "";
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
      Warning = _validate(gameObject);
      _pickObjectToolPanel.ShowWarning(Warning);
      if (string.IsNullOrEmpty(Warning))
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
