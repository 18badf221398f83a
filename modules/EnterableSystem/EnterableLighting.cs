/*
 * Turns an object's material lighting on while at least one beaver is inside its Enterable
 * component, and off again once it is empty. Start subscribes to the enterer added and removed
 * events, and each event re-checks the occupant count. A flag records the last applied state, so
 * EnableLighting and DisableLighting are only called when occupancy crosses zero.
 */
using Bindito.Core;
using Timberborn.Common;
using Timberborn.Rendering;
using UnityEngine;

namespace Timberborn.EnterableSystem
{
  public class EnterableLighting : MonoBehaviour
  {
    private Enterable _enterable;
    
    private MaterialColorer _materialColorer;

    private bool _lightsTurnedOn;

    [Inject]
    public void InjectDependencies(MaterialColorer materialColorer)
    {
      _materialColorer = materialColorer;
    }

    private void Awake()
    {
      _enterable = GetComponent<Enterable>();
    }

    private void Start()
    {
      _enterable.EntererAdded += OnEntererAdded;
      _enterable.EntererRemoved += OnEntererRemoved;
      // An initial sync is needed because beavers may already be inside before the handlers are
      // attached.
      UpdateLights();
    }

    private void OnEntererAdded(object sender, EntererAddedEventArgs e)
    {
      UpdateLights();
    }

    private void OnEntererRemoved(object sender, EntererRemovedEventArgs e)
    {
      UpdateLights();
    }

    private void UpdateLights()
    {
      if (!_lightsTurnedOn && _enterable.NumberOfBeaversInside > 0)
      {
        _materialColorer.EnableLighting(gameObject);
        _lightsTurnedOn = true;
        return;
      }
      if (_lightsTurnedOn && _enterable.NumberOfBeaversInside == 0)
      {
        _materialColorer.DisableLighting(gameObject);
        _lightsTurnedOn = false;
      }
    }
  }
}
