namespace Timberborn.WaterSystem
{
    /// <summary>
    /// The water a cell sends to each of its four neighbours in one simulation step; bottom and
    /// top are the neighbours one row below and above.
    /// </summary>
    public struct WaterFlow
    {
        public float Bottom { get; set; }

        public float Left { get; set; }

        public float Top { get; set; }

        public float Right { get; set; }
    }
}
