/*
 * Implemented by components that BlockObject.MarkAsPreview notifies on the same GameObject.
 */
namespace Timberborn.BlockSystem
{
  public interface IPreviewStateListener
  {
    void OnEnterPreviewState();
  }
}
