/*
 * Event payload naming the Cuttable that Cut has just emptied.
 */
namespace Timberborn.Cutting
{
  public class CuttableCutEvent
  {
    public CuttableCutEvent(Cuttable cuttable)
    {
      Cuttable = cuttable;
    }

    public Cuttable Cuttable { get; }
  }
}
