/*
 * Tracks whether a drought is active, persists that flag with the game's singleton save system,
 * and posts a started or ended event on the event bus whenever the flag actually changes. Other
 * code drives it through StartDrought and EndDrought.
 */
using Timberborn.Core;
using Timberborn.Persistence;
using Timberborn.SingletonSystem;

namespace Timberborn.WeatherSystem
{
	public class DroughtService : ISaveableSingleton, ILoadableSingleton
	{
		private static readonly SingletonKey DroughtServiceKey = new SingletonKey("DroughtService");

		private static readonly PropertyKey<bool> IsDroughtKey = new PropertyKey<bool>("IsDrought");

		private readonly ISingletonLoader _singletonLoader;

		private readonly EventBus _eventBus;

		private readonly MapEditorMode _mapEditorMode;

		public bool IsDrought { get; private set; }

		public DroughtService(ISingletonLoader singletonLoader, EventBus eventBus, MapEditorMode mapEditorMode)
		{
			_singletonLoader = singletonLoader;
			_eventBus = eventBus;
			_mapEditorMode = mapEditorMode;
		}

		public void Load()
		{
			// With no saved entry, the flag keeps its default of false.
			if (_singletonLoader.HasSingleton(DroughtServiceKey))
			{
				IObjectLoader singleton = _singletonLoader.GetSingleton(DroughtServiceKey);
				IsDrought = singleton.Get(IsDroughtKey);
			}
		}

		public void Save(ISingletonSaver singletonSaver)
		{
			// In map editor mode, nothing is written under this key.
			if (!_mapEditorMode.IsMapEditor)
			{
				singletonSaver.GetSingleton(DroughtServiceKey).Set(IsDroughtKey, IsDrought);
			}
		}

		public void StartDrought()
		{
			// The guard means a repeat call during a drought posts no second event.
			if (!IsDrought)
			{
				IsDrought = true;
				_eventBus.Post(new DroughtStartedEvent());
			}
		}

		public void EndDrought()
		{
			if (IsDrought)
			{
				IsDrought = false;
				_eventBus.Post(new DroughtEndedEvent());
			}
		}
	}
}
