/*
 * Callbacks for a component entering and leaving its finished state.
 */
namespace Timberborn.ConstructibleSystem
{
  public interface IFinishedStateListener
  {
    void OnEnterFinishedState();

    void OnExitFinishedState();
  }
}
