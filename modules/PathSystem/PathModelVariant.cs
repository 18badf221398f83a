/*
 * Serializable holder pairing two GameObject references, ground and roof variants.
 */
using System;
using UnityEngine;

namespace Timberborn.PathSystem;

[Serializable]
public class PathModelVariant
{
    public GameObject GroundVariant;

    public GameObject RoofVariant;
}
