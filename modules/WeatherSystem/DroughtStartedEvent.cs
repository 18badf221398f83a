/*
 * Empty marker posted on the event bus when a drought begins.
 */
namespace Timberborn.WeatherSystem
{
	public class DroughtStartedEvent
	{
	}
}
