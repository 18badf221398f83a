/*
 * Marks every entity that EntityService creates with its Guid, and with the flag that Delete sets
 * before destroying it.
 */
using System;
using Timberborn.BaseComponentSystem;

namespace Timberborn.EntitySystem
{
  public class EntityComponent : BaseComponent
  {
    public Guid EntityId { get; internal set; }

    public bool Deleted { get; internal set; }
  }
}
