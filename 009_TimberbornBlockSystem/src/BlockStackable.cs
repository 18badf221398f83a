namespace Timberborn.BlockSystem
{
  public enum BlockStackable
  {
    None,
    BlockObject,
  }
}
