/*
 * Announces a new natural resource; Planted is true when NaturalResourcePlanter created it.
 */
namespace Timberborn.NaturalResources
{
  public class NaturalResourceCreatedEvent
  {
    public NaturalResourceCreatedEvent(NaturalResource naturalResource, bool planted)
    {
      NaturalResource = naturalResource;
      Planted = planted;
    }

    public NaturalResource NaturalResource { get; }

    public bool Planted { get; }
  }
}
