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
      // Null when the character stands on no accessible building, or when that building's single
      // access is blocked; either way the character's own position is the start point.
      Vector3? nullable = this.OccupiedAccessible()?.UnblockedSingleAccess;
      return !nullable.HasValue ? this.transform.position : nullable.GetValueOrDefault();
    }

    public Accessible OccupiedAccessible()
    {
      BlockObject bottomObjectAt = this._blockService.GetBottomObjectAt(NavigationCoordinateSystem.WorldToGridInt(this.transform.position));
      // Unity's bool cast also treats destroyed objects as absent, not just null references.
      if ((bool) (Object) bottomObjectAt)
      {
        Accessible enabledComponent = bottomObjectAt.GetEnabledComponent<Accessible>();
        if ((bool) (Object) enabledComponent && (bool) (Object) enabledComponent && enabledComponent.HasSingleAccess)
          return enabledComponent;
      }
      return (Accessible) null;
    }
  }
}
