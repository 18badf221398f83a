// Placeholder declarations (temporary): replaced by the real types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Collections.ObjectModel;
using UnityEngine;
using UnityEngine.UIElements;
using Bindito.Core;
using Bindito.Unity;
using Timberborn.AlertPanelSystem;
using Timberborn.BaseComponentSystem;
using Timberborn.BehaviorSystem;
using Timberborn.Benchmarking;
using Timberborn.BlockObjectAccesses;
using Timberborn.BlockSystem;
using Timberborn.BlockSystemNavigation;
using Timberborn.BonusSystem;
using Timberborn.Bootstrapper;
using Timberborn.BuilderHubSystem;
using Timberborn.BuildingRange;
using Timberborn.Buildings;
using Timberborn.BuildingsBlocking;
using Timberborn.BuildingsNavigation;
using Timberborn.Carrying;
using Timberborn.CharacterInitialization;
using Timberborn.CharacterModelSystem;
using Timberborn.CharacterNavigation;
using Timberborn.Characters;
using Timberborn.Clusters;
using Timberborn.ClustersUI;
using Timberborn.Common;
using Timberborn.ConstructibleSystem;
using Timberborn.ConstructionSites;
using Timberborn.Coordinates;
using Timberborn.Core;
using Timberborn.CoreUIT;
using Timberborn.Cutting;
using Timberborn.CuttingUI;
using Timberborn.DeathSystem;
using Timberborn.Debugging;
using Timberborn.Demolishing;
using Timberborn.DistributionSystem;
using Timberborn.DistributionSystemUI;
using Timberborn.EditorStarter;
using Timberborn.Effects;
using Timberborn.Emptying;
using Timberborn.EmptyingUI;
using Timberborn.EnterableSystem;
using Timberborn.EntityPanelSystem;
using Timberborn.EntitySystem;
using Timberborn.ErrorReporting;
using Timberborn.ErrorReportingUI;
using Timberborn.Fields;
using Timberborn.Forestry;
using Timberborn.GameDistricts;
using Timberborn.GameStatistics;
using Timberborn.Gathering;
using Timberborn.GenericStoreSystem;
using Timberborn.GoodConsumingBuildingSystem;
using Timberborn.Goods;
using Timberborn.GoodsUI;
using Timberborn.Growing;
using Timberborn.GrowingUI;
using Timberborn.Hauling;
using Timberborn.InventorySystem;
using Timberborn.InventorySystemUI;
using Timberborn.IrrigationSystem;
using Timberborn.LaborSystem;
using Timberborn.LaborSystemUI;
using Timberborn.Language;
using Timberborn.Localization;
using Timberborn.MainMenuScene;
using Timberborn.MapEditorSceneTickSystem;
using Timberborn.MapIndexSystem;
using Timberborn.MasterSceneLoading;
using Timberborn.MechanicalSystem;
using Timberborn.ModelAttachmentSystem;
using Timberborn.MortalComponents;
using Timberborn.MortalSystem;
using Timberborn.Multithreading;
using Timberborn.NaturalResources;
using Timberborn.NaturalResourcesLifeCycle;
using Timberborn.NaturalResourcesMoisture;
using Timberborn.NaturalResourcesMoistureUI;
using Timberborn.NaturalResourcesNavigation;
using Timberborn.Navigation;
using Timberborn.NeedBehaviorSystem;
using Timberborn.NeedSpecifications;
using Timberborn.Particles;
using Timberborn.PathSystem;
using Timberborn.Persistence;
using Timberborn.PickObjectToolSystem;
using Timberborn.Planting;
using Timberborn.PrefabOptimization;
using Timberborn.PrioritySystem;
using Timberborn.Rendering;
using Timberborn.Reproduction;
using Timberborn.ReservableSystem;
using Timberborn.ResourceCountingSystem;
using Timberborn.Ruins;
using Timberborn.RuinsModelShuffling;
using Timberborn.RuinsUI;
using Timberborn.SceneLoading;
using Timberborn.ScienceSystem;
using Timberborn.SelectionSystem;
using Timberborn.SimpleOutputBuildings;
using Timberborn.SingletonSystem;
using Timberborn.SkySystem;
using Timberborn.SleepSystem;
using Timberborn.SoilMoistureSystem;
using Timberborn.SoilMoistureSystemUI;
using Timberborn.StatusSystem;
using Timberborn.StockKeeping;
using Timberborn.StoreSystem;
using Timberborn.TemplateSystem;
using Timberborn.TerrainSystem;
using Timberborn.TickSystem;
using Timberborn.TimeSystem;
using Timberborn.ToolPanelSystem;
using Timberborn.ToolSystem;
using Timberborn.WalkingSystem;
using Timberborn.WalkingSystemUI;
using Timberborn.Wandering;
using Timberborn.Warehouses;
using Timberborn.WaterBuildings;
using Timberborn.WaterBuildingsNavigation;
using Timberborn.WaterBuildingsUI;
using Timberborn.WaterSystem;
using Timberborn.WeatherSystem;
using Timberborn.WorkSystem;
using Timberborn.Workshops;
using Timberborn.Yielding;
using Timberborn.YieldingUI;
using Object = UnityEngine.Object;

namespace Timberborn.NeedBehaviorSystem
{
  public class ApplyEffectExecutor : MonoBehaviour, IExecutor
  {
  }
  public class NeedBehaviorPicker : MonoBehaviour
  {
    public void InitializeEssentialNeedBehavior<T>() => throw null;
  }
  public class NeederRootBehavior : MonoBehaviour
  {
    public bool NeedsInCriticalStateOnly { set { } }
  }
}
