/*
 * Tests Prioritizable in scenes holding only that component, started through EntitySystemTests.
 * Enable and Disable should post events on the bus, and setting a priority should raise
 * PriorityChanged. Priority should survive a save and load, and Normal should not be written to
 * the save. Listener counts the posted events.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Timberborn.EntitySystem;
using Timberborn.Persistence;
using Timberborn.PrioritySystem;
using Timberborn.SingletonSystem;
using Xunit;

namespace Tests
{
  public class PrioritySystemTests
  {
    private static readonly System.Type[] Components = { typeof(Prioritizable) };

    [Fact]
    public void EnableAndDisablePostEventsAndSetPriorityRaisesChange()
    {
      var scene = EntitySystemTests.StartWith(Components);
      var listener = new Listener();
      scene.Get<EventBus>().Register(listener);
      var prioritizable = EntitySystemTests.Instantiate(scene).GetComponent<Prioritizable>();
      var changes = 0;
      prioritizable.PriorityChanged += (_, _) => changes++;

      // The component is expected to start disabled.
      var enabledAtStart = prioritizable.enabled;
      prioritizable.Enable();
      prioritizable.SetPriority(Priority.High);
      prioritizable.Disable();

      // One enable event, one disable event and one change are counted, and after Disable the
      // priority reads Normal.
      Assert.Equal((false, 1, 1, 1, Priority.Normal),
                   (enabledAtStart, listener.Enabled, listener.Disabled, changes, prioritizable.Priority));
    }

    [Fact]
    public void PrioritySurvivesSaveAndLoadAndNormalIsNotWritten()
    {
      var scene = EntitySystemTests.StartWith(Components);
      EntitySystemTests.Instantiate(scene);
      var high = EntitySystemTests.Instantiate(scene).GetComponent<Prioritizable>();
      high.SetPriority(Priority.High);

      var saved = scene.Get<GameSaver>().Save();
      var loaded = EntitySystemTests.StartWith(Components, saved).Get<EntityService>().Entities.ToList();

      // Only the High entity writes its priority, so the "Prioritizable" key appears once in the
      // save.
      Assert.Single(Regex.Matches(saved, "\"Prioritizable\""));
      // Entities load in their saved order: the untouched one reads Normal, the second High, with
      // the same entity id.
      Assert.Equal(new[] { Priority.Normal, Priority.High }, loaded.Select(entity => entity.GetComponent<Prioritizable>().Priority));
      Assert.Equal(high.GetComponent<EntityComponent>().EntityId, loaded[1].EntityId);
    }

    public class Listener
    {
      public int Enabled { get; private set; }
      public int Disabled { get; private set; }

      /// <summary>
      /// Once registered on the bus, these handlers are found by their OnEvent attribute.
      /// </summary>
      [OnEvent]
      public void OnEnabled(PrioritizableEnabledEvent enabledEvent) => Enabled++;

      [OnEvent]
      public void OnDisabled(PrioritizableDisabledEvent disabledEvent) => Disabled++;
    }
  }
}
