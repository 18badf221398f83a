/*
 * Component holding a lifting capacity as a public field.
 */
using UnityEngine;

namespace Timberborn.Carrying
{
  public class GoodCarrier : MonoBehaviour
  {
    public int LiftingCapacity;
  }
}
