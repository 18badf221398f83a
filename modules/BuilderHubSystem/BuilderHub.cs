/*
 * Empty marker component to which the template module provider attaches the builder hub behaviors.
 */
using UnityEngine;

namespace Timberborn.BuilderHubSystem {
  public class BuilderHub : MonoBehaviour {
  }
}
