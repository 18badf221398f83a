/*
 * Declares an empty internal component type, adding nothing to BaseComponent.
 */
using Timberborn.BaseComponentSystem;

namespace Timberborn.EnterableSystem;

internal class EnterableLightingSpec : BaseComponent
{
}
