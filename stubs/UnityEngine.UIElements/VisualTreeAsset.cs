// Stand-in for the engine's VisualTreeAsset: builds elements from UXML by tag name.
using System;
using System.Xml.Linq;

namespace UnityEngine.UIElements
{
  public class VisualTreeAsset : ScriptableObject
  {
    private readonly XElement _root;

    internal VisualTreeAsset(string uxml) => _root = XElement.Parse(uxml);

    public TemplateContainer Instantiate()
    {
      var container = new TemplateContainer();
      CloneTree(container);
      return container;
    }

    public TemplateContainer CloneTree() => Instantiate();

    public void CloneTree(VisualElement target) => CloneChildren(_root, target);

    private static VisualElement Build(XElement node)
    {
      VisualElement element = node.Name.LocalName switch
      {
        "Label" => new Label(),
        "Button" => new Button(),
        "TextField" => new TextField(),
        "Toggle" => new Toggle(),
        "Image" => new Image(),
        "ScrollView" => new ScrollView(),
        "ListView" => new ListView(),
        _ => new VisualElement()
      };
      element.name = (string)node.Attribute("name");
      foreach (string cls in ((string)node.Attribute("class") ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries))
      {
        element.AddToClassList(cls);
      }
      element.SetEnabled((string)node.Attribute("enabled") != "false");
      string text = (string)node.Attribute("text");
      if (text != null)
      {
        if (element is TextElement textElement)
        {
          textElement.text = text;
        }
        else if (element is Toggle toggle)
        {
          toggle.text = text;
        }
      }
      CloneChildren(node, element);
      return element;
    }

    private static void CloneChildren(XElement node, VisualElement target)
    {
      foreach (XElement child in node.Elements())
      {
        if (child.Name.LocalName != "Style")
        {
          target.Add(Build(child));
        }
      }
    }
  }
}
