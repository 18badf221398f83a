/*
 * Repositions a ruin's marker each time RuinModelUpdater raises ModelUpdated, passing a zero
 * vector to UpdatePosition.
 */
using Timberborn.Rendering;
using Timberborn.Ruins;
using UnityEngine;

namespace Timberborn.RuinsUI
{
    public class RuinMarkerPositionUpdater : MonoBehaviour
    {
        private void Awake()
        {
            MarkerPosition markerPosition = GetComponent<MarkerPosition>();
            GetComponent<RuinModelUpdater>().ModelUpdated += (sender, e) => markerPosition.UpdatePosition(new Vector3());
        }
    }
}
