/*
 * On Awake, marks the BlockObject on the same GameObject as finished.
 */
using UnityEngine;

namespace Timberborn.BlockSystem
{
  public class FinishedBlockObject : MonoBehaviour
  {
    private void Awake()
    {
      this.GetComponent<BlockObject>().MarkAsFinished();
    }
  }
}
