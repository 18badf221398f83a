/*
 * Holds one module's fragments in four bands (top, middle, bottom, footer), which EntityPanel
 * concatenates band by band across all modules. Fragments are collected through the nested Builder
 * and handed over by Build.
 */
using System.Collections.Generic;

namespace Timberborn.EntityPanelSystem
{
  public class EntityPanelModule
  {
    /// <summary>
    /// The properties keep the builder's own lists rather than copies, so fragments added to the
    /// builder after Build still appear in the built module.
    /// </summary>
    private EntityPanelModule(Builder builder)
    {
      TopFragments = builder.TopFragments;
      MiddleFragments = builder.MiddleFragments;
      BottomFragments = builder.BottomFragments;
      FooterFragments = builder.FooterFragments;
    }

    public IReadOnlyList<IEntityPanelFragment> TopFragments { get; }

    public IReadOnlyList<IEntityPanelFragment> MiddleFragments { get; }

    public IReadOnlyList<IEntityPanelFragment> BottomFragments { get; }

    public IReadOnlyList<IEntityPanelFragment> FooterFragments { get; }

    public class Builder
    {
      /// <summary>
      /// Internal, so outside callers fill the lists only through the Add methods.
      /// </summary>
      internal readonly List<IEntityPanelFragment> TopFragments = new();
      internal readonly List<IEntityPanelFragment> MiddleFragments = new();
      internal readonly List<IEntityPanelFragment> BottomFragments = new();
      internal readonly List<IEntityPanelFragment> FooterFragments = new();

      public void AddTopFragment(IEntityPanelFragment fragment) => TopFragments.Add(fragment);

      public void AddMiddleFragment(IEntityPanelFragment fragment) => MiddleFragments.Add(fragment);

      public void AddBottomFragment(IEntityPanelFragment fragment) => BottomFragments.Add(fragment);

      public void AddFooterFragment(IEntityPanelFragment fragment) => FooterFragments.Add(fragment);

      /// <summary>
      /// Can be called more than once, and every module built from the same builder shares its
      /// lists.
      /// </summary>
      public EntityPanelModule Build()
      {
        return new EntityPanelModule(this);
      }
    }
  }
}
