/*
 * Maps 2D map coordinates to positions in a flat array padded by a border ring. It also packs
 * arrays to text, and unpacks them, through the container's serializer for the element type.
 */
using Bindito.Core;
using Timberborn.TerrainSystem;
using UnityEngine;

namespace Timberborn.MapIndexSystem
{
  public class MapIndexService
  {
    private readonly IContainer _container;

    public MapIndexService(ITerrainService terrainService, IContainer container)
    {
      _container = container;
      MapSize = terrainService.Size;
      // One border cell on every side of the map.
      Stride = MapSize.x + 2;
      TotalMapSize = Stride * (MapSize.y + 2);
      // Example: a 4 by 3 map gives Stride 6, TotalMapSize 30 and StartingIndex 7, which is the
      // index of (0, 0).
      StartingIndex = Stride + 1;
    }

    public int TotalMapSize { get; }

    public int StartingIndex { get; }

    public int Stride { get; }

    public Vector2Int MapSize { get; }

    public int CoordinatesToIndex(Vector2Int coordinates) => (coordinates.y + 1) * Stride + coordinates.x + 1;

    /// <summary>
    /// Reverses CoordinatesToIndex: index 22 with Stride 6 gives (3, 2), and border indices give -1
    /// or MapSize on an axis.
    /// </summary>
    public Vector2Int IndexToCoordinates(int index) => new(index % Stride - 1, index / Stride - 1);

    public PackedList<T> Pack<T>(T[] values) => GetSerializer<T>().Pack(values);

    public T[] Unpack<T>(PackedList<T> packedList) => GetSerializer<T>().Unpack(packedList);

    /// <summary>
    /// T needs a PackedListSerializer binding, and the shown configurator binds only float.
    /// </summary>
    private PackedListSerializer<T> GetSerializer<T>() => _container.GetInstance<PackedListSerializer<T>>();
  }
}
