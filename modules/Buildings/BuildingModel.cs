/*
 * Exposes a serialized finished model GameObject as a read-only property.
 */
using UnityEngine;

namespace Timberborn.Buildings
{
  public class BuildingModel : MonoBehaviour
  {
    [SerializeField]
    private GameObject _finishedModel;

    public GameObject FinishedModel => _finishedModel;
  }
}
