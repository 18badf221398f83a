namespace Timberborn.StatusSystem
{
  // No renderer here: a material is known by its name.
  public class StatusIconMaterials
  {
    public string GetMaterial(StatusToggle statusToggle)
    {
      return statusToggle.IsAlert ? "AlertStatusIcon" : "StatusIcon";
    }
  }
}
