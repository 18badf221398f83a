/*
 * Gives an object a walking destination that is built once in Start. The destination sits at the
 * object's grounded world center, shifted by its grid offset converted to world space, and is
 * created through the injected factory with 0.5.
 */
using Bindito.Core;
using Timberborn.BlockSystem;
using Timberborn.Common;
using Timberborn.Coordinates;
using Timberborn.NaturalResources;
using Timberborn.ReservableSystem;
using Timberborn.WalkingSystem;
using UnityEngine;

namespace Timberborn.NaturalResourcesNavigation
{
  public class NaturalResourceDesinationProvider : MonoBehaviour, IReservableDestinationProvider
  {
    private PositionDestinationFactory _positionDestinationFactory;

    /// <summary>
    /// Stays null until Start runs, so anything reading it earlier gets null.
    /// </summary>
    public IDestination Destination { get; private set; }

    [Inject]
    public void InjectDependencies(PositionDestinationFactory positionDestinationFactory) =>
        _positionDestinationFactory = positionDestinationFactory;

    /// <summary>
    /// Needs the factory injected before this runs, plus BlockObjectCenter and CoordinatesOffseter
    /// on the same GameObject.
    /// </summary>
    void Start()
    {
      Vector3 worldCenterGrounded = GetComponent<BlockObjectCenter>().WorldCenterGrounded;
      CoordinatesOffseter coordinatesOffseter = GetComponent<CoordinatesOffseter>();
      // GridToWorld converts the grid offset to world units before it is added, so the target can
      // sit away from the center.
      Vector3 targetPosition = worldCenterGrounded + CoordinateSystem.GridToWorld(coordinatesOffseter.CoordinatesOffset.XYZ());
      Destination = _positionDestinationFactory.Create(targetPosition, 0.5f);
    }
  }
}
