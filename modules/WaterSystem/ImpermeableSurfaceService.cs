using System.Collections.Generic;
using Timberborn.MapEditorSceneTickSystem;
using Timberborn.MapIndexSystem;
using Timberborn.SingletonSystem;
using Timberborn.TerrainSystem;
using Timberborn.TickSystem;
using Timberborn.Common;

namespace Timberborn.WaterSystem
{
    /// <summary>
    /// Ticks in the map editor as well as in game, so queued height and obstacle changes are
    /// applied there too.
    /// </summary>
    [MapEditorSceneTickable]
    internal class ImpermeableSurfaceService : ITickableSingleton, ILoadableSingleton, IPostLoadableSingleton
    {

        private readonly ITerrainService _terrainService;

        private readonly MapIndexService _mapIndexService;

        private readonly WaterMap _waterMap;

        /// <summary>
        /// The height of each cell in the map. Values are updated immediately and through processing the modifications queue on tick.
        /// </summary>
        public int[] Heights { get; private set; }

        /// <summary>
        /// Whether or not there is a partial obstacle at each cell in the map. Updated through processing the modifications queue on tick.
        /// </summary>
        public bool[] PartialObstacles { get; private set; }

        /// <summary>
        /// A queue of modifications to height and partial obstacle states. Updates are applied at the start of a new tick.
        /// </summary>
        private readonly Queue<Modification> _modifications = new Queue<Modification>();

        public ImpermeableSurfaceService(ITerrainService terrainService, MapIndexService mapIndexService, WaterMap waterMap)
        {
            _terrainService = terrainService;
            _mapIndexService = mapIndexService;
            _waterMap = waterMap;
        }

        public void Load()
        {
            var size = _mapIndexService.TotalMapSize;
            Heights = new int[size];
            PartialObstacles = new bool[size];
            CopyTerrainHeights();
            SubscribeToTerrainEvents();
        }

        public void PostLoad()
        {
            // Applies changes queued during loading without clearing water, so saved water depths
            // on raised cells survive the load.
            ProcessModifications(skipWaterUpdates: true);
        }

        public void Tick()
        {
            // Runs every tick, so queued changes take effect at the start of the next tick rather
            // than when they are reported.
            ProcessModifications();
        }

        /// <summary>
        /// Register or modify the height of an existing full impermeable surface.
        /// </summary>
        public void AddFullObstacle(int index)
        {
            ModifyHeight(index, 1);
        }

        /// <summary>
        /// Remove or modify the height of an existing full impermeable surface.
        /// </summary>
        public void RemoveFullObstacle(int index)
        {
            ModifyHeight(index, -1);
        }

        /// <summary>
        /// Register a new partial impermeable surface.
        /// </summary>
        public void AddPartialObstacle(int index)
        {
            SetPartialObstacle(index, true);
        }

        /// <summary>
        /// Remove a partial impermeable surface.
        /// </summary>
        public void RemovePartialObstacle(int index)
        {
            SetPartialObstacle(index, false);
        }

        /// <summary>
        /// Fills only the playable cells; the border cells on each side of every row keep their
        /// default height of zero.
        /// </summary>
        private void CopyTerrainHeights()
        {
            var size = _terrainService.Size;
            var index = _mapIndexService.StartingIndex;
            for (int y = 0; y < size.y; y++)
            {
                for (var x = 0; x < size.x; x++)
                {
                    SetHeight(index, _terrainService.UnsafeCellHeight(index));
                    index++;
                }
                // Each row has one border cell on each side, so two indices are skipped to reach
                // the first playable cell of the next row.
                index += 2; // Skip outer layer on right side and inner layer on left side
            }
        }

        private void SubscribeToTerrainEvents()
        {
            _terrainService.TerrainHeightChanged += OnTerrainHeightChanged;
        }

        private void OnTerrainHeightChanged(object sender, TerrainHeightChangedEventArgs e)
        {
            // Terrain changes are queued like obstacle changes, so both are applied in the order
            // they arrived.
            ModifyHeight(_mapIndexService.CoordinatesToIndex(e.Coordinates), e.Change);
        }

        private void SetHeight(int index, int value)
        {
            Heights[index] = value;
        }

        private void SetPartialObstacle(int index, bool value)
        {
            _modifications.Enqueue(Modification.ModifyPartialObstacles(index, value));
        }

        private void ModifyHeight(int index, int modification)
        {
            _modifications.Enqueue(Modification.ModifyHeight(index, modification));
        }

        private void ProcessModifications(bool skipWaterUpdates = false)
        {
            while (!_modifications.IsEmpty())
            {
                var modification = _modifications.Dequeue();
                ProcessModification(modification, skipWaterUpdates);
            }
        }

        private void ProcessModification(in Modification modification, bool skipWaterUpdates)
        {
            var index = modification.Index;
            var heightModification = modification.HeightModification;

            // A height change of zero marks a partial obstacle change, so a queued height change
            // of zero is handled as setting the partial obstacle to false.
            if (heightModification != 0)
            {
                SetHeight(index, Heights[index] + heightModification);
                // Only a rise clears the cell's water, because water cannot share a cell with
                // solid surface; a drop leaves the water as it is.
                if (!skipWaterUpdates && heightModification > 0)
                {
                    _waterMap.FullyResetCell(index);
                }
            }
            else
            {
                PartialObstacles[index] = modification.PartialObstacleValue;
            }
        }

        /// <summary>
        /// Represents a modification relative to the terrain's height or partial obstacle state.
        /// </summary>
        private readonly struct Modification
        {
            public int Index { get; }

            public int HeightModification { get; }

            public bool PartialObstacleValue { get; }

            private Modification(int index, int heightModification, bool partialObstacleValue)
            {
                Index = index;
                HeightModification = heightModification;
                PartialObstacleValue = partialObstacleValue;
            }

            public static Modification ModifyHeight(int index, int modification)
            {
                return new Modification(index, modification, false);
            }

            public static Modification ModifyPartialObstacles(int index, bool value)
            {
                return new Modification(index, 0, value);
            }
        }
    }
}
