/*
 * Event posted on the event bus when a night begins; it carries no data.
 */
namespace Timberborn.TimeSystem
{
  public class NighttimeStartEvent
  {
  }
}
