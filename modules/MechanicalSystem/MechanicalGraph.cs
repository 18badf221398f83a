/*
 * Keeps a graph's nodes in insertion order and, for each added node, replaces Power with what
 * Power.AddNode returns; duplicates are not checked.
 */
using System.Collections.Generic;

namespace Timberborn.MechanicalSystem
{
    public class MechanicalGraph
    {
        private readonly List<MechanicalNode> _nodes = new();

        public IReadOnlyList<MechanicalNode> Nodes => _nodes;

        public MechanicalGraphPower Power { get; private set; }

        public void AddNode(MechanicalNode node)
        {
            _nodes.Add(node);
            Power = Power.AddNode(node);
        }
    }
}
