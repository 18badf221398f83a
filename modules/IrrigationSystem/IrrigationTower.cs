/*
 * Ties soil moisture to a building's good consumption. When its GoodConsumingBuilding starts
 * consuming, each distinct map column the block object occupies is registered with the soil
 * moisture service as a moisturizer of the given range. The same columns are removed when
 * consumption stops or the entity is deleted. The range preview asks the service for the area
 * around those columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bindito.Core;
using Timberborn.BlockSystem;
using Timberborn.BuildingRange;
using Timberborn.Common;
using Timberborn.EntitySystem;
using Timberborn.GoodConsumingBuildingSystem;
using Timberborn.SoilMoistureSystem;
using Timberborn.TerrainSystem;
using UnityEngine;

namespace Timberborn.IrrigationSystem
{
    internal class IrrigationTower : MonoBehaviour, IBuildingWithRange, IDeletableEntity
    {
        public int Range;

        private ISoilMoistureService _soilMoistureService;
        
        private TerrainAreaService _terrainAreaService;

        private BlockObject _blockObject;

        /// <summary>
        /// True from a completed add until the matching removal, so repeated start events, or a
        /// stop after deletion, do nothing.
        /// </summary>
        private bool _addedToService;

        [Inject]
        public void InjectDependencies(ISoilMoistureService soilMoistureService, TerrainAreaService terrainAreaService)
        {
            _soilMoistureService = soilMoistureService;
            _terrainAreaService = terrainAreaService;
        }

        private void Awake()
        {
            // Awake expects BlockObject and GoodConsumingBuilding on the same object; the event
            // arguments are ignored.
            _blockObject = GetComponent<BlockObject>();
            var goodConsumingBuilding = GetComponent<GoodConsumingBuilding>();
            goodConsumingBuilding.StartedConsumption += (sender, e) => StartMoisturizing();
            goodConsumingBuilding.StoppedConsumption += (sender, e) => StopMoisturizing();
        }

        public void DeleteEntity()
        {
            StopMoisturizing();
        }

        public IEnumerable<Vector3Int> GetBlocksInRange()
        {
            return _terrainAreaService.InMapCoordinates(_soilMoistureService.MoisturizedArea(MoisturizedBlocks, Range));
        }

        private void StartMoisturizing()
        {
            if (!_addedToService)
            {
                foreach (var position in MoisturizedBlocks)
                {
                    _soilMoistureService.AddMoisturizer(position, Range);
                }
                _addedToService = true;
            }
        }

        private void StopMoisturizing()
        {
            if (_addedToService)
            {
                foreach (Vector2Int position in MoisturizedBlocks)
                {
                    // This passes the current Range, so it matches the earlier add only if Range
                    // has not changed since.
                    _soilMoistureService.RemoveMoisturizer(position, Range);
                }
                _addedToService = false;
            }
        }

        /// <summary>
        /// Distinct drops stacked blocks at the same X,Y, so a two-high 1x1 building yields one
        /// column and registers one moisturizer, not two.
        /// </summary>
        private IEnumerable<Vector2Int> MoisturizedBlocks => _blockObject.PositionedBlocks.GetOccupiedCoordinates().XY().Distinct();
    }
}
