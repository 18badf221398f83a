/*
 * Tests that CharacterCollider puts its attachment on the entity and that ModelAttachments reuses
 * attachments. The template has an inactive Head under Model, and the spec's private attachment id
 * is set by reflection. GetOrCreateAttachment must return an existing descendant of that name,
 * even an inactive one, and create a new child only once for an unknown name.
 */
using Example;
using Timberborn.CharacterModelSystem;
using Timberborn.EntitySystem;
using Timberborn.ModelAttachmentSystem;
using UnityEngine;
using Xunit;

namespace Tests
{
  public class CharacterModelSystemTests
  {
    [Fact]
    public void ColliderCreatesAttachmentNamedBySpec()
    {
      var entity = Character("Collider", out _);
      // A new attachment is added as a second child, after Model.
      Assert.Equal(new[] { "Model", "Collider" }, new[] { entity.transform.GetChild(0).name, entity.transform.GetChild(1).name });
    }

    [Fact]
    public void AttachmentIsInactiveDescendantWithThatName()
    {
      var entity = Character("Head", out var head);
      var attachments = entity.GetComponent<ModelAttachments>();
      // The existing inactive Head under Model is found instead of a new one being created.
      Assert.Same(head, attachments.GetOrCreateAttachment("Head").Transform);
      Assert.Same(attachments.GetOrCreateAttachment("Hat").GameObject, attachments.GetOrCreateAttachment("Hat").GameObject);
      // Head was reused by the collider as well, so the entity has only Model and the one created
      // Hat.
      Assert.Equal(2, entity.transform.childCount);
    }

    private static GameObject Character(string attachmentId, out Transform head)
    {
      var scene = GameScene.Start();
      var prefab = BlockSystemTests.Prefab(typeof(ModelAttachments), typeof(CharacterColliderSpec), typeof(CharacterCollider));
      BlockSystemTests.Set(prefab.GetComponent<CharacterColliderSpec>(), "_attachmentId", attachmentId);
      BuildingsTests.Child(BuildingsTests.Child(prefab, "Model"), "Head").SetActive(false);
      var entity = scene.Get<EntityService>().Instantiate(prefab);
      // Taken from the instance, not the template, so the test compares against the clone's own
      // Head.
      head = entity.transform.GetChild(0).GetChild(0);
      return entity;
    }
  }
}
