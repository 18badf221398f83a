/*
 * Counts the logs on one stack against its capacity and passes every new count to its visualizer
 * so the model stays in step.
 */
namespace Timberborn.Warehouses
{
  public class LogStack
  {
    private readonly LogStackVisualizer _logStackVisualizer;

    public int MaxNumberOfLogs { get; }

    public int CurrentNumberOfLogs { get; private set; }

    public LogStack(LogStackVisualizer logStackVisualizer, int maxNumberOfLogs)
    {
      _logStackVisualizer = logStackVisualizer;
      MaxNumberOfLogs = maxNumberOfLogs;
    }

    public void AddLog()
    {
      // Neither method checks the bounds; callers first pick a stack through IsFull or IsEmpty.
      CurrentNumberOfLogs++;
      UpdateModel();
    }

    public void PopLog()
    {
      CurrentNumberOfLogs--;
      UpdateModel();
    }

    public bool IsFull()
    {
      return CurrentNumberOfLogs >= MaxNumberOfLogs;
    }

    public bool IsEmpty()
    {
      return CurrentNumberOfLogs == 0;
    }

    private void UpdateModel()
    {
      _logStackVisualizer.Update(CurrentNumberOfLogs);
    }
  }
}
