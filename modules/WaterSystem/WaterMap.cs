/*
 * Holds per-cell water depths and outflows in flat arrays indexed by map index and sized to the
 * total map size. When the save has a WaterMap entry, Load restores both from packed lists through
 * MapIndexService.Unpack; otherwise it creates zeroed arrays. Save packs them back under the same
 * keys. Reset clears water for the whole map and FullyResetCell clears one cell, while other
 * services read and write the arrays directly.
 */
using System;
using Timberborn.MapIndexSystem;
using Timberborn.Persistence;
using Timberborn.SingletonSystem;

namespace Timberborn.WaterSystem
{
    internal class WaterMap : ISaveableSingleton, ILoadableSingleton
    {

        private static readonly SingletonKey WaterMapKey = new SingletonKey("WaterMap");

        private static readonly PropertyKey<PackedList<float>> WaterDepthsKey = new PropertyKey<PackedList<float>>("WaterDepths");

        private static readonly PropertyKey<PackedList<WaterFlow>> OutflowsKey = new PropertyKey<PackedList<WaterFlow>>("Outflows");

        private readonly ISingletonLoader _singletonLoader;

        private readonly MapIndexService _mapIndexService;

        public float[] WaterDepths { get; private set; }

        public WaterFlow[] Outflows { get; private set; }

        public WaterMap(ISingletonLoader singletonLoader, MapIndexService mapIndexService)
        {
            _singletonLoader = singletonLoader;
            _mapIndexService = mapIndexService;
        }

        public void Load()
        {
            if (_singletonLoader.HasSingleton(WaterMapKey))
            {
                var singleton = _singletonLoader.GetSingleton(WaterMapKey);
                WaterDepths = _mapIndexService.Unpack(singleton.Get(WaterDepthsKey));
                Outflows = _mapIndexService.Unpack(singleton.Get(OutflowsKey));
            }
            else
            {
                var totalMapSize = _mapIndexService.TotalMapSize;
                Outflows = new WaterFlow[totalMapSize];
                WaterDepths = new float[totalMapSize];
            }
        }

        public void Save(ISingletonSaver singletonSaver)
        {
            var objectSaver = singletonSaver.GetSingleton(WaterMapKey);
            objectSaver.Set(WaterDepthsKey, _mapIndexService.Pack(WaterDepths));
            objectSaver.Set(OutflowsKey, _mapIndexService.Pack(Outflows));
        }

        public void Reset()
        {
            // Outflows are cleared across the whole array, border cells included, while the depth
            // loop below touches only the map's inner cells.
            Array.Clear(this.Outflows, 0, this.Outflows.Length);
            var index = this._mapIndexService.StartingIndex;
            var mapSize = this._mapIndexService.MapSize;
            for (var y = 0; y < mapSize.y; ++y)
            {
                for (var x = 0; x < mapSize.x; ++x)
                {
                    this.WaterDepths[index] = 0.0f;
                    ++index;
                }

                // Adding 2 at the end of each row skips the two border cells between rows, so the
                // index stays on inner cells.
                index += 2;
            }
        }

        /// <summary>
        /// Clears this cell and zeroes each neighbour's flow that points into it: the Top of the
        /// cell one stride lower, the Right of the left cell, the Bottom of the cell one stride
        /// higher, and the Left of the right cell. The index must not lie on the outermost border,
        /// or the neighbour indices fall out of range.
        /// </summary>
        public void FullyResetCell(int index)
        {
            WaterDepths[index] = 0f;
            Outflows[index] = new WaterFlow();
            Outflows[index - _mapIndexService.Stride].Top = 0f;
            Outflows[index - 1].Right = 0f;
            Outflows[index + _mapIndexService.Stride].Bottom = 0f;
            Outflows[index + 1].Left = 0f;
        }
    }
}
