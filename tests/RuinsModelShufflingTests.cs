/*
 * Checks that the entity panel button on a selected ruin deletes that ruin and creates a new one
 * from the same prefab, at the same place and orientation, and selects it. Prefab builds the ruin
 * prefab with a Prefab component and a selection recorder, and the scene's object collection
 * registers it.
 */
using Example;
using Timberborn.BlockSystem;
using Timberborn.Coordinates;
using Timberborn.EntityPanelSystem;
using Timberborn.EntitySystem;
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
      BlockObject prefab = null;
      // The binding lambda assigns prefab as it registers it, so that same object is used to
      // create the first ruin.
      var scene = GameScene.Start(new SceneOptions { Bindings = d => d.MultiBind<IObjectCollection>().ToInstance(EntitySystemTests.Collection((prefab = Prefab()).gameObject)) });
      var old = scene.Get<BlockObjectFactory>().Create(prefab, new Vector3Int(2, 3, 0), Orientation.Cw90);
      scene.Get<SelectionManager>().Select(old);

      scene.Get<EntityPanel>().Root.Q<Button>("Button").Click();

      var ruin = scene.Get<BlockService>().GetBottomObjectAt(new Vector3Int(2, 3, 0));
      // Unity's bool conversion of a destroyed object is false, so this shows the old ruin is
      // gone.
      Assert.False(old);
      Assert.Equal(Orientation.Cw90, ruin.Orientation);
      Assert.Equal("Ruin", ruin.GetComponent<Prefab>().PrefabName);
      Assert.True(ruin.GetComponent<SelectionRecorder>().Selected);
    }

    private static BlockObject Prefab()
    {
      var prefab = RuinsUITests.RuinPrefab(4);
      var prefabComponent = prefab.gameObject.AddComponent<Prefab>();
      (prefabComponent.PrefabName, prefabComponent.BackwardCompatiblePrefabNames) = ("Ruin", new string[0]);
      prefab.gameObject.AddComponent<SelectionRecorder>();
      return prefab;
    }

    /// <summary>
    /// Records OnSelect and OnUnselect calls so the test can see that the new ruin was selected.
    /// </summary>
    public class SelectionRecorder : MonoBehaviour, ISelectionListener
    {
      public bool Selected;
      public void OnSelect() => Selected = true;
      public void OnUnselect() => Selected = false;
    }
  }
}
