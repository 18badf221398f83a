/*
 * Counts the entities that have a Beaver component, scanning all entities again on every read.
 */
using System.Linq;
using Timberborn.EntitySystem;

namespace Timberborn.Characters
{
  public class GlobalPopulation
  {
    private readonly EntityService _entityService;

    public GlobalPopulation(EntityService entityService)
    {
      _entityService = entityService;
    }

    public int NumberOfBeavers => _entityService.Entities.Count(entity => entity.GetComponent<Beaver>());
  }
}
