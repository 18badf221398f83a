/*
 * Picks a character's navigation start point: the single unblocked access of an enabled Accessible
 * under it, else its own position.
 */
using Bindito.Core;
using Timberborn.BlockSystem;
using Timberborn.Common;
using Timberborn.Navigation;
using UnityEngine;

namespace Timberborn.CharacterNavigation
{
  public partial class Navigator : MonoBehaviour
  {
    private BlockService _blockService;

    [Inject]
    public void InjectDependencies(BlockService blockService) => this._blockService = blockService;

    public Vector3 CurrentAccessOrPosition()
    {
      // Falls back to the transform position when no qualifying Accessible exists or its nullable
      // single access is null.
      return this.OccupiedAccessible()?.UnblockedSingleAccess ?? this.transform.position;
    }

    public Accessible OccupiedAccessible()
    {
      // Only the bottom object of the character's grid cell is checked.
      BlockObject bottomObject = this._blockService.GetBottomObjectAt(NavigationCoordinateSystem.WorldToGridInt(this.transform.position));
      // Unity's bool conversion also treats destroyed objects as absent, not just null references.
      if (bottomObject)
      {
        Accessible accessible = bottomObject.GetEnabledComponent<Accessible>();
        // Accessibles with more than one access are rejected.
        if (accessible && accessible.HasSingleAccess)
          return accessible;
      }
      return null;
    }
  }
}
