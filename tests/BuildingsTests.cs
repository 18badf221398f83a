/*
 * Tests building components on entities made by the factory or EntityService. Lighting is built
 * from a template whose spec names a Lamp attachment under Model, with or without a Light. The
 * tests check that lighting follows its toggles and the colorer strength, and that particle
 * runners are built from named attachments including inactive descendants. They also check that
 * blocking events fire only on a change. Child and Systems build and resolve small hierarchies,
 * walking slash paths one name at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Example;
using Timberborn.BlockSystem;
using Timberborn.Buildings;
using Timberborn.Coordinates;
using Timberborn.EntitySystem;
using Timberborn.ModelAttachmentSystem;
using Timberborn.Rendering;
using UnityEngine;
using Xunit;

namespace Tests
{
  public class BuildingsTests
  {
    [Fact]
    public void LightingIsOnWhileAnyToggleIsOnAndOffInPreviews()
    {
      var scene = GameScene.Start();
      var colorer = scene.Get<MaterialColorer>();
      var factory = scene.Get<BlockObjectFactory>();
      var prefab = LightedBuilding(true);
      var entity = factory.Create(prefab, Vector3Int.zero, Orientation.Cw0);
      var lighting = entity.GetComponent<BuildingLighting>();
      var light = entity.GetComponentInChildren<Light>(true);
      // The light starts off, and the colorer has no strength for the entity.
      Assert.False(light.enabled || colorer.GetLightingStrength(entity).HasValue);

      var (first, second) = (lighting.GetBuildingLightToggle(), lighting.GetBuildingLightToggle());
      first.TurnOn();
      second.TurnOn();
      // Lighting stays on while any toggle is on. The second toggle is still on, so the light
      // stays lit at the default strength of 1.
      first.TurnOff();
      Assert.True(light.enabled);
      Assert.Equal(1f, colorer.GetLightingStrength(entity));
      lighting.SetLightingStrength(0.5f);
      Assert.Equal(0.5f, colorer.GetLightingStrength(entity));
      second.TurnOff();
      // With both toggles off, the light goes dark and the colorer has no strength again.
      Assert.False(light.enabled || colorer.GetLightingStrength(entity).HasValue);
      // A preview of the same prefab never gets a lighting strength.
      Assert.Null(colorer.GetLightingStrength(factory.CreatePreview(prefab, Vector3Int.one, Orientation.Cw0)));
    }

    [Fact]
    public void LightObjectsThrowWithoutLights()
    {
      var scene = GameScene.Start();
      // A Lamp attachment without a Light component makes creation throw NotSupportedException.
      Assert.Throws<NotSupportedException>(() => scene.Get<BlockObjectFactory>().Create(LightedBuilding(false), Vector3Int.zero, Orientation.Cw0));
    }

    [Fact]
    public void ParticleAttachmentBuildsRunnersOverNamedAttachments()
    {
      var scene = GameScene.Start();
      var prefab = BlockSystemTests.Prefab(typeof(ModelAttachments), typeof(BuildingParticleAttachment));
      var smoke = Child(prefab, "Smoke", typeof(ParticleSystem));
      // Smoke is inactive, and so is its child Puff under it. The runner must still collect both.
      smoke.SetActive(false);
      Child(smoke, "Puff", typeof(ParticleSystem));
      Child(prefab, "Steam", typeof(ParticleSystem));
      var entity = scene.Get<EntityService>().Instantiate(prefab);
      var attachment = entity.GetComponent<BuildingParticleAttachment>();

      var runner = attachment.CreateParticlesRunner(new[] { "Smoke" });
      var linear = attachment.CreateLinearParticlesRunner(new[] { "Steam", "Missing" });
      // A runner over Smoke covers Smoke and its descendant Puff.
      Assert.Equal(Systems(entity, "Smoke", "Smoke/Puff"), runner.ParticleSystems);
      // The unknown name Missing adds no particle system to the list.
      Assert.Equal(Systems(entity, "Steam"), linear.ParticleSystems);
      Assert.True(runner.WaitsForFinishedState && !runner.UsesLinearTime && linear.UsesLinearTime);
      // Asking for the missing name still creates an attachment called Missing directly under the
      // entity.
      Assert.NotNull(entity.transform.Find("Missing"));
    }

    [Fact]
    public void BlockableBuildingRaisesEventsOnChangeOnly()
    {
      GameScene.Start();
      var building = new GameObject().AddComponent<BlockableBuilding>();
      var log = "";
      building.BuildingBlocked += (_, _) => log += "blocked ";
      building.BuildingUnblocked += (_, _) => log += "unblocked ";
      // Unblocking a building that is already unblocked raises no event, and setting it blocked
      // twice raises one event.
      building.SetBlocked(false);
      building.SetBlocked(true);
      building.SetBlocked(true);
      Assert.False(building.IsUnblocked);
      building.SetBlocked(false);
      Assert.Equal("blocked unblocked ", log);
    }

    private static BlockObject LightedBuilding(bool withLight)
    {
      var prefab = BlockSystemTests.BlockPrefab(typeof(ModelAttachments), typeof(BuildingLightObjectsSpec), typeof(BuildingLightObjects), typeof(BuildingLighting));
      // Sets the spec's private attachment list so that it names the Lamp.
      BlockSystemTests.Set(prefab.GetComponent<BuildingLightObjectsSpec>(), "_attachmentIds", new List<string> { "Lamp" });
      // Lamp sits under Model. With withLight false it gets no component at all.
      Child(Child(prefab.gameObject, "Model"), "Lamp", withLight ? typeof(Light) : null);
      return prefab;
    }

    /// <summary>
    /// Adds a named child under parent, optionally with one component of the given type.
    /// </summary>
    internal static GameObject Child(GameObject parent, string name, Type component = null)
    {
      var child = new GameObject(name);
      child.transform.SetParent(parent.transform);
      if (component != null) child.AddComponent(component);
      return child;
    }

    private static IEnumerable<ParticleSystem> Systems(GameObject entity, params string[] paths) =>
      paths.Select(path => path.Split('/').Aggregate(entity.transform, (t, name) => t.Find(name)).GetComponent<ParticleSystem>());
  }
}
