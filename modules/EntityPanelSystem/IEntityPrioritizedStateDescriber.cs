/*
 * Implementers append state text that the description service places before ordinary describers'
 * output.
 */
namespace Timberborn.EntityPanelSystem
{
    public interface IEntityPrioritizedStateDescriber
    {
        void DescribeEntityPrioritizedState(System.Text.StringBuilder stringBuilder);
    }
}
