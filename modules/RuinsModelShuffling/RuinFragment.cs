/*
 * Adds a panel for selected ruins with one button that replaces the ruin with a new object built
 * from the same prefab, at the same coordinates and orientation, and then selects it.
 * InitializeFragment must run first, because it loads the UI root, hooks the button to
 * ShuffleModel and hides the panel. ShowFragment stores the selected Ruin, and ShuffleModel reads
 * it. ClearFragment hides the panel again and drops that reference.
 */
using Timberborn.BlockSystem;
using Timberborn.CoreUIT;
using Timberborn.EntityPanelSystem;
using Timberborn.EntitySystem;
using Timberborn.Ruins;
using Timberborn.SelectionSystem;
using UnityEngine;
using UnityEngine.UIElements;

namespace Timberborn.RuinsModelShuffling
{
    class RuinFragment : IEntityPanelFragment
    {
        readonly VisualElementLoader _visualElementLoader;

        readonly EntityService _entityService;

        readonly BlockObjectFactory _blockObjectFactory;

        readonly SelectionManager _selectionManager;

        readonly PrefabNameMapper _prefabNameMapper;

        Ruin _ruin;

        Button _button;

        VisualElement _root;

        public RuinFragment(VisualElementLoader visualElementLoader, EntityService entityService, BlockObjectFactory blockObjectFactory, SelectionManager selectionManager, PrefabNameMapper prefabNameMapper)
        {
            _visualElementLoader = visualElementLoader;
            _entityService = entityService;
            _blockObjectFactory = blockObjectFactory;
            _selectionManager = selectionManager;
            _prefabNameMapper = prefabNameMapper;
        }

        public VisualElement InitializeFragment()
        {
            _root = _visualElementLoader.LoadVisualElement("Master/EntityPanel/RuinFragment");
            _button = _root.Q<Button>("Button");
            _button.clicked += ShuffleModel;
            _root.ToggleDisplayStyle(visible: false);
            return _root;
        }

        public void ShowFragment(GameObject entity)
        {
            // If the entity has no Ruin this stores null, so the test below fails and the panel
            // stays hidden from InitializeFragment or ClearFragment.
            _ruin = entity.GetComponent<Ruin>();
            if (_ruin)
            {
                _root.ToggleDisplayStyle(visible: true);
            }
        }

        public void ClearFragment()
        {
            _ruin = null;
            _root.ToggleDisplayStyle(visible: false);
        }

        public void UpdateFragment()
        {
            
        }

        private void ShuffleModel()
        {
            // The block object and prefab are read before deletion, because coordinates and
            // orientation come from the instance that is about to be removed.
            BlockObject blockObject = _ruin.GetComponent<BlockObject>();
            GameObject prefab = _prefabNameMapper.GetPrefab(_ruin.GetComponent<Prefab>().PrefabName);
            _entityService.Delete(_ruin.gameObject);
            // The new object is built from the prefab's own BlockObject, so it is a fresh instance
            // rather than a copy of the deleted one.
            GameObject gameObject = _blockObjectFactory.Create(prefab.GetComponent<BlockObject>(), blockObject.Coordinates, blockObject.Orientation);
            // Points _ruin at the replacement so another click acts on the new object and not the
            // deleted one.
            _ruin = gameObject.GetComponent<Ruin>();
            _selectionManager.Select(gameObject);
        }
    }
}
