/*
 * Kinds of container a good comes in, read from the good list into
 * GoodSpecification.GoodContainer.
 */
namespace Timberborn.Goods
{
  public enum GoodContainer
  {
    Box,
    Pile,
    Liquid
  }
}
