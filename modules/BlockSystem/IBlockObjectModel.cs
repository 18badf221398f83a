/*
 * Contract for a block object's model: a visibility query, a refresh, and toggling of model
 * blockade.
 */
namespace Timberborn.BlockSystem
{
  public interface IBlockObjectModel
  {
    bool IsModelShown { get; }

    void UpdateModel();

    void IgnoreModelBlockade();

    void UnignoreModelBlockade();
  }
}
