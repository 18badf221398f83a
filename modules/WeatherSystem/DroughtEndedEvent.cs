/*
 * Empty marker posted on the event bus when a drought ends.
 */
namespace Timberborn.WeatherSystem
{
	public class DroughtEndedEvent
    {
    }
}
