/*
 * Lets a component contribute a sequence of ordered EntityDescription sections about its entity.
 */
using System.Collections.Generic;

namespace Timberborn.EntityPanelSystem
{
  public interface IEntityDescriber
  {
    IEnumerable<EntityDescription> DescribeEntity();
  }
}
