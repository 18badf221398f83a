/*
 * Exposes an IDestination through a read-only property.
 */
using Timberborn.WalkingSystem;

namespace Timberborn.ReservableSystem
{
  public interface IReservableDestinationProvider
  {
    IDestination Destination { get; }
  }
}
