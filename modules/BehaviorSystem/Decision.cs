namespace Timberborn.BehaviorSystem
{
  public readonly struct Decision
  {
    private Decision(bool shouldReleaseNow, Behavior transferredBehavior)
    {
      ShouldReleaseNow = shouldReleaseNow;
      TransferredBehavior = transferredBehavior;
    }

    public bool ShouldReleaseNow { get; }

    public Behavior TransferredBehavior { get; }

    public static Decision ReleaseNow() => new(true, null);

    public static Decision ReleaseNextTick() => new(false, null);

    // The agent goes on with the given behaviour, under the decision that behaviour made.
    public static Decision TransferNow(Behavior behavior, ref Decision decision) =>
      new(decision.ShouldReleaseNow, behavior);
  }
}
