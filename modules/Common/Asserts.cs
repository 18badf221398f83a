/*
 * Throws InvalidOperationException naming the field and owner when the field already holds a
 * value; null passes.
 */
using System;

namespace Timberborn.Common
{
  public static class Asserts
  {
    public static void FieldIsNull<T>(T owner, object field, string fieldName)
    {
      if (field != null)
      {
        throw new InvalidOperationException($"{fieldName} of {owner} is already set");
      }
    }
  }
}
