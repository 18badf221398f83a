/*
 * Enumerates five start modes, whose values run from 0 to 4 in declared order.
 */
namespace Timberborn.EditorStarter;

public enum EditorStartType
{
    MainMenu,
    NewGame,
    Continue,
    LoadSave,
    NewMap,
}
