/*
 * Event data holding one float, the change in production progress, set once at construction.
 */
namespace Timberborn.WaterSystem
{
    public class ProductionProgressedEventArgs
    {
        public ProductionProgressedEventArgs(float productionProgressChange)
        {
            ProductionProgressChange = productionProgressChange;
        }

        public float ProductionProgressChange { get; }
    }
}
