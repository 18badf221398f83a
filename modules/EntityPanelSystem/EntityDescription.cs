/*
 * Immutable text with a sort order; the constructor is private, so instances are made only through
 * CreateTextSection.
 */
namespace Timberborn.EntityPanelSystem
{
  public class EntityDescription
  {
    private EntityDescription(string text, int order)
    {
      Text = text;
      Order = order;
    }

    public string Text { get; }

    public int Order { get; }

    public static EntityDescription CreateTextSection(string text, int order)
    {
      return new EntityDescription(text, order);
    }
  }
}
