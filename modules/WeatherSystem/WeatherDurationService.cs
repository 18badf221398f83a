/*
 * Draws random lengths for each temperate period and each drought from configured ranges, and
 * scales drought lengths by a handicap during the early cycles. Load fills the six range settings
 * from saved data when it exists, and otherwise from the new game's configuration or the defaults.
 * Outside the map editor, Save writes them back. GenerateDurations relies on Load having run
 * first, because until then every range and the handicap are zero.
 */
using Timberborn.Common;
using Timberborn.Core;
using Timberborn.MasterSceneLoading;
using Timberborn.Persistence;
using Timberborn.SceneLoading;
using Timberborn.SingletonSystem;
using UnityEngine;

namespace Timberborn.WeatherSystem
{
	public class WeatherDurationService : ISaveableSingleton, ILoadableSingleton
	{
		private static readonly SingletonKey WeatherDurationServiceKey = new SingletonKey("WeatherDurationService");

		private static readonly PropertyKey<int> MinTemperateWeatherDurationKey = new PropertyKey<int>("MinTemperateWeatherDuration");

		private static readonly PropertyKey<int> MaxTemperateWeatherDurationKey = new PropertyKey<int>("MaxTemperateWeatherDuration");

		private static readonly PropertyKey<int> MinDroughtDurationKey = new PropertyKey<int>("MinDroughtDuration");

		private static readonly PropertyKey<int> MaxDroughtDurationKey = new PropertyKey<int>("MaxDroughtDuration");

		private static readonly PropertyKey<float> HandicapMultiplierKey = new PropertyKey<float>("HandicapMultiplier");

		private static readonly PropertyKey<int> HandicapCyclesKey = new PropertyKey<int>("HandicapCycles");

		private readonly IRandomNumberGenerator _randomNumberGenerator;

		private readonly SceneLoader _sceneLoader;

		private readonly ISingletonLoader _singletonLoader;

		private readonly MapEditorMode _mapEditorMode;

		private int _minTemperateWeatherDuration;

		private int _maxTemperateWeatherDuration;

		private int _minDroughtDuration;

		private int _maxDroughtDuration;

		private float _handicapMultiplier;

		private int _handicapCycles;

		public WeatherDurationService(IRandomNumberGenerator randomNumberGenerator, SceneLoader sceneLoader, ISingletonLoader singletonLoader, MapEditorMode mapEditorMode)
		{
			_randomNumberGenerator = randomNumberGenerator;
			_sceneLoader = sceneLoader;
			_singletonLoader = singletonLoader;
			_mapEditorMode = mapEditorMode;
		}

		[BackwardCompatible(2021, 8, 31)]
		public void Load()
		{
			// In the map editor, nothing is read and every field stays zero.
			if (_mapEditorMode.IsMapEditor)
			{
				return;
			}
			// A saved game restores the ranges it was saved with instead of reading the scene
			// parameters.
			if (_singletonLoader.HasSingleton(WeatherDurationServiceKey))
			{
				IObjectLoader singleton = _singletonLoader.GetSingleton(WeatherDurationServiceKey);
				InitializeConfiguration(singleton.Get(MinTemperateWeatherDurationKey), singleton.Get(MaxTemperateWeatherDurationKey), singleton.Get(MinDroughtDurationKey), singleton.Get(MaxDroughtDurationKey), singleton.Get(HandicapMultiplierKey), singleton.Get(HandicapCyclesKey));
				return;
			}
			MasterSceneParameters sceneParameters = _sceneLoader.GetSceneParameters<MasterSceneParameters>();
			// A scene that isn't a new game and has no saved entry falls back to the default
			// configuration.
			NewGameConfiguration newGameConfiguration = ((!sceneParameters.NewGame) ? NewGameConfigurations.Default() : sceneParameters.NewGameConfiguration);
			InitializeConfiguration(newGameConfiguration);
		}

		public void Save(ISingletonSaver singletonSaver)
		{
			if (!_mapEditorMode.IsMapEditor)
			{
				IObjectSaver singleton = singletonSaver.GetSingleton(WeatherDurationServiceKey);
				singleton.Set(MinTemperateWeatherDurationKey, _minTemperateWeatherDuration);
				singleton.Set(MaxTemperateWeatherDurationKey, _maxTemperateWeatherDuration);
				singleton.Set(MinDroughtDurationKey, _minDroughtDuration);
				singleton.Set(MaxDroughtDurationKey, _maxDroughtDuration);
				singleton.Set(HandicapMultiplierKey, _handicapMultiplier);
				singleton.Set(HandicapCyclesKey, _handicapCycles);
			}
		}

		/// <summary>
		/// Returns the temperate and drought lengths for the given cycle, and only the drought
		/// range is scaled by the handicap. Example: with a drought range of 10..20 and a
		/// multiplier of 0.5 at cycle 1, the drought is drawn from 5..10.
		/// </summary>
		public (int, int) GenerateDurations(int cycle)
		{
			int temperateWeatherDuration = RoundedRandomRange(_minTemperateWeatherDuration, _maxTemperateWeatherDuration);
			float handicapMultiplier = DroughtDurationHandicapMultiplier(cycle);
			float inclusiveMin = handicapMultiplier * _minDroughtDuration;
			float inclusiveMax = handicapMultiplier * _maxDroughtDuration;
			int droughtDuration = RoundedRandomRange(inclusiveMin, inclusiveMax);
			return (temperateWeatherDuration, droughtDuration);
		}

		/// <summary>
		/// Interpolates from _handicapMultiplier at cycle 1 up to 1 once cycle - 1 reaches
		/// _handicapCycles. Example: with a multiplier of 0.5 over 4 cycles, cycle 1 gives t 0 and
		/// 0.5, cycle 3 gives t 0.5 and 0.75, and cycle 5 or later gives 1. A count of zero or less
		/// disables the handicap.
		/// </summary>
		private float DroughtDurationHandicapMultiplier(int cycle)
		{
			if (_handicapCycles > 0)
			{
				float t = Mathf.Clamp01((float)(cycle - 1) / (float)_handicapCycles);
				return Mathf.Lerp(_handicapMultiplier, 1f, t);
			}
			return 1f;
		}

		private int RoundedRandomRange(float inclusiveMin, float inclusiveMax)
		{
			// Samples a float between the bounds and rounds it, so fractional scaled bounds still
			// give whole durations.
			return Mathf.RoundToInt(_randomNumberGenerator.Range(inclusiveMin, inclusiveMax));
		}

		/// <summary>
		/// Unpacks a new-game configuration into the six fields.
		/// </summary>
		private void InitializeConfiguration(NewGameConfiguration newGameConfiguration)
		{
			InitializeConfiguration(newGameConfiguration.TemperateWeatherDuration.Min, newGameConfiguration.TemperateWeatherDuration.Max, newGameConfiguration.DroughtDuration.Min, newGameConfiguration.DroughtDuration.Max, newGameConfiguration.HandicapMultiplier, newGameConfiguration.HandicapCycles);
		}

		/// <summary>
		/// Both load paths end here, so saved and new-game settings fill the same fields.
		/// </summary>
		private void InitializeConfiguration(int minTemperateWeatherDuration, int maxTemperateWeatherDuration, int minDroughtDuration, int maxDroughtDuration, float handicapMultiplier, int handicapCycles)
		{
			_minTemperateWeatherDuration = minTemperateWeatherDuration;
			_maxTemperateWeatherDuration = maxTemperateWeatherDuration;
			_minDroughtDuration = minDroughtDuration;
			_maxDroughtDuration = maxDroughtDuration;
			_handicapMultiplier = handicapMultiplier;
			_handicapCycles = handicapCycles;
		}
	}
}
