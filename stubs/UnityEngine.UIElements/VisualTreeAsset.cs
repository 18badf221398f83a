// Stand-in for the engine's VisualTreeAsset: builds elements from UXML by tag name.
using System;
using System.Xml.Linq;

namespace UnityEngine.UIElements
{
  public class VisualTreeAsset : ScriptableObject
  {
    private readonly XElement _root;

    internal VisualTreeAsset(string uxml) => _root = XElement.Parse(uxml);

    public VisualElement Instantiate()
    {
      // Unity's Instantiate returns a TemplateContainer; this stub returns a plain VisualElement.
      var container = new VisualElement();
      CloneTree(container);
      return container;
    }

    public void CloneTree(VisualElement target) => AddChildren(_root, target);

    private static void AddChildren(XElement node, VisualElement target)
    {
      foreach (XElement child in node.Elements())
      {
        target.Add(Build(child));
      }
    }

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
      // Reads only the name, class, enabled and text attributes; Unity also applies style and
      // other attributes.
      element.name = (string)node.Attribute("name");
      foreach (string cls in ((string)node.Attribute("class") ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries))
      {
        element.EnableInClassList(cls, true);
      }
      element.SetEnabled((string)node.Attribute("enabled") != "false");
      string text = (string)node.Attribute("text");
      if (text != null && element is TextElement textElement)
      {
        textElement.text = text;
      }
      AddChildren(node, element);
      return element;
    }
  }
}
