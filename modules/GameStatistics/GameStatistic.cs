/*
 * An immutable label and value pair for one displayed statistic; integer values are turned into
 * text, so every entry holds a display string.
 */
namespace Timberborn.GameStatistics
{
    public readonly struct GameStatistic
    {
        public string Label { get; }

        public string Value { get; }


        public GameStatistic(string label, int value)
            : this(label, value.ToString())
        {
        }

        public GameStatistic(string label, string value)
        {
            Label = label;
            Value = value;
        }
    }
}
