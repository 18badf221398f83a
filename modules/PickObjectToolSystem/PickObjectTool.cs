using System;
using Timberborn.ToolSystem;
using UnityEngine;

namespace Timberborn.PickObjectToolSystem
{
  public class PickObjectTool : Tool
  {
    private readonly ToolManager _toolManager;
    private Func<GameObject, bool> _isPickable;
    private Func<GameObject, string> _validate;
    private Action<GameObject> _callback;

    public PickObjectTool(ToolManager toolManager)
    {
      _toolManager = toolManager;
    }

    public string Warning { get; private set; }

    public void StartPicking<T>(string title, string tip, Func<GameObject, string> validate, Action<GameObject> callback)
    {
      _toolManager.SwitchTool(this);
      Warning = "";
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
      if (string.IsNullOrEmpty(Warning))
      {
        // Switched first, so the callback may start another tool.
        _toolManager.SwitchToDefaultTool();
        _callback(gameObject);
      }
    }
  }
}
