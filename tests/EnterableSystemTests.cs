/*
 * Checks that an Enterable with EnterableLighting lights its entity fully while at least one
 * enterer is inside. The lighting is cleared when the last enterer leaves, and removing someone
 * who is not inside changes nothing.
 */
using Example;
using Timberborn.EnterableSystem;
using Timberborn.EntitySystem;
using Timberborn.Rendering;
using UnityEngine;
using Xunit;

namespace Tests
{
  public class EnterableSystemTests
  {
    [Fact]
    public void LightingIsOnWhileAnyoneIsInside()
    {
      var scene = GameScene.Start();
      var colorer = scene.Get<MaterialColorer>();
      var entity = scene.Get<EntityService>().Instantiate(BlockSystemTests.Prefab(typeof(Enterable), typeof(EnterableLighting)));
      var enterable = entity.GetComponent<Enterable>();
      var (first, second) = (new GameObject(), new GameObject());
      enterable.AddEnterer(first);
      // The first lighting update needs a frame; later changes in this test are read without one.
      scene.RunFrames(1);
      Assert.Equal(1f, colorer.GetLightingStrength(entity));

      enterable.AddEnterer(second);
      enterable.RemoveEnterer(first);
      enterable.RemoveEnterer(first);
      // The second removal of first is ignored, so second alone keeps the count at 1.
      Assert.Equal((1, 1f), (enterable.NumberOfBeaversInside, colorer.GetLightingStrength(entity)));
      enterable.RemoveEnterer(second);
      // Null means no lighting strength is set at all.
      Assert.Null(colorer.GetLightingStrength(entity));
      enterable.AddEnterer(first);
      Assert.Equal(1f, colorer.GetLightingStrength(entity));
    }
  }
}
