/*
 * Implementers append state text, added after all prioritized describers' output.
 */
namespace Timberborn.EntityPanelSystem
{
    public interface IEntityStateDescriber
    {
        void DescribeEntityState(System.Text.StringBuilder stringBuilder);
    }
}
