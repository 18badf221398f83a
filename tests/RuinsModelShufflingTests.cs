using Example;
using Timberborn.BlockSystem;
using Timberborn.Coordinates;
using Timberborn.EntityPanelSystem;
using Timberborn.EntitySystem;
using Timberborn.Ruins;
using Timberborn.SelectionSystem;
using UnityEngine;
using UnityEngine.UIElements;
using Xunit;

namespace Tests
{
  public class RuinsModelShufflingTests
  {
    [Fact]
    public void ButtonReplacesSelectedRuinWithNewOneOfSamePrefabAndPlaceAndSelectsIt()
    {
      var prefab = RuinsUITests.RuinPrefab(4);
      prefab.gameObject.AddComponent<Prefab>().PrefabName = "Ruin";
      prefab.gameObject.AddComponent<SelectionRecorder>();
      var collection = prefab.gameObject.AddComponent<ManualObjectCollection>();
      collection.Groups = new[] { new ManualObjectCollectionGroup { Objects = new Object[] { prefab.gameObject } } };
      var scene = GameScene.Start(new SceneOptions { Bindings = d => d.MultiBind<IObjectCollection>().ToInstance(collection) });
      var old = scene.Get<BlockObjectFactory>().Create(prefab, new Vector3Int(2, 3, 0), Orientation.Cw90);
      scene.Get<SelectionManager>().Select(old);

      scene.Get<EntityPanel>().Root.Q<Button>("Button").Click();

      var ruin = scene.Get<BlockService>().GetBottomObjectAt(new Vector3Int(2, 3, 0));
      Assert.False(old);
      Assert.Equal(Orientation.Cw90, ruin.Orientation);
      Assert.NotNull(ruin.GetComponent<Ruin>());
      Assert.True(ruin.GetComponent<SelectionRecorder>().Selected);
    }

    public class SelectionRecorder : MonoBehaviour, ISelectionListener
    {
      public bool Selected;
      public void OnSelect() => Selected = true;
      public void OnUnselect() => Selected = false;
    }
  }
}
