/*
 * An entity badge whose entity name can be set from outside.
 */
namespace Timberborn.EntityPanelSystem
{
    public interface IModifiableEntityBadge : IEntityBadge
    {
        void SetEntityName(string entityName);
    }
}
