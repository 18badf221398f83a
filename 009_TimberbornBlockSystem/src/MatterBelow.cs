namespace Timberborn.BlockSystem
{
  public enum MatterBelow
  {
    Any,
    Ground,
    Stackable,
  }
}
