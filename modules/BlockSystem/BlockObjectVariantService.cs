/*
 * Finds child objects whose names contain "_Variant", groups them by the text before that marker,
 * and leaves one member of each group active. That member is the first one found for base
 * variants, or one at a random index otherwise. GroupedVariants feeds both public methods, and
 * SetOnlyNthVariantActive clears each group before it enables the chosen member.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Timberborn.Common;
using UnityEngine;

namespace Timberborn.BlockSystem
{
  public class BlockObjectVariantService
  {
    private readonly IRandomNumberGenerator _randomNumberGenerator;

    public BlockObjectVariantService(IRandomNumberGenerator randomNumberGenerator)
    {
      this._randomNumberGenerator = randomNumberGenerator;
    }

    public void ActivateBaseVariants(GameObject preview)
    {
      foreach (IReadOnlyList<GameObject> variants in BlockObjectVariantService.GroupedVariants(preview))
        BlockObjectVariantService.SetOnlyNthVariantActive(variants, 0);
    }

    public void ActivateRandomVariants(GameObject preview)
    {
      foreach (IReadOnlyList<GameObject> variants in BlockObjectVariantService.GroupedVariants(preview))
        BlockObjectVariantService.SetOnlyNthVariantActive(variants, this._randomNumberGenerator.Range(0, variants.Count));
    }

    private static IEnumerable<IReadOnlyList<GameObject>> GroupedVariants(GameObject preview)
    {
      // Grouping keeps the order in which children were found, so index 0 in ActivateBaseVariants
      // is the earliest matching child.
      return BlockObjectVariantService.AllChildren(preview).Where(gameObject => gameObject.name.Contains("_Variant")).GroupBy(gameObject => BlockObjectVariantService.ExtractBaseVariantName(gameObject.name)).Select(grouping => grouping.ToList());
    }

    private static string ExtractBaseVariantName(string gameObjectName)
    {
      // Cuts at the first marker, so "Wall_Variant2" and "Wall_Variant3" both group under "Wall".
      return gameObjectName.Remove(gameObjectName.IndexOf("_Variant", StringComparison.Ordinal));
    }

    private static IEnumerable<GameObject> AllChildren(GameObject preview)
    {
      // GetComponentsInChildren also includes the root's own Transform; inactive children are
      // included so that a variant turned off earlier can still be chosen.
      List<GameObject> children = preview.GetComponentsInChildren<Transform>(true).Select(transform => transform.gameObject).ToList();
      children.Remove(preview);
      return children;
    }

    private static void SetOnlyNthVariantActive(
      IReadOnlyList<GameObject> variants,
      int index)
    {
      // Every member is switched off first, so exactly one stays active even if several were on
      // before.
      foreach (GameObject variant in variants)
        variant.SetActive(false);
      variants[index].SetActive(true);
    }
  }
}
