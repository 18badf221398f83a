/*
 * Ticking mode that advances by unscaled frame time and keeps only singletons whose class carries
 * the marker attribute.
 */
using System;
using System.Reflection;
using Timberborn.TickSystem;
using UnityEngine;

namespace Timberborn.MapEditorSceneTickSystem
{
    internal class MapEditorSceneTickingMode : ITickingMode
    {
        /// <summary>
        /// Unscaled time ignores Time.timeScale, so ticks still advance when the scale is zero.
        /// </summary>
        public float DeltaTime => Time.unscaledDeltaTime;

        private static readonly Type AttributeType = typeof(MapEditorSceneTickableAttribute);

        public bool SingletonIsActiveInThisMode(object singleton)
        {
            return singleton.GetType().GetCustomAttribute(AttributeType) != null;
        }
    }
}
