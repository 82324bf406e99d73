/*
 * Copies an object graph by reflection. Copy clones each reference object with MemberwiseClone and
 * records the pair in a map keyed by reference identity. It then replaces each reference in the
 * clone with that reference's own copy. For objects it walks the fields of every class in the
 * hierarchy; for arrays, CopyElements visits every element. Because the map is filled before the
 * fields are visited, an object reached twice or through a cycle maps to a single copy.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Utilities.Helpers
{
    /// <summary>
    /// Deep copy of an object graph: every object reached through the fields is copied once, so
    /// shared and circular references keep their shape. Event subscribers are not carried over.
    /// </summary>
    public static class CloneObjectHelper
    {
        private static readonly MethodInfo MemberwiseCloneMethod =
            typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        public static T Clone<T>(this T obj)
        {
            // Keyed by reference identity, so two equal but distinct objects still get two copies.
            return (T)Copy(obj, new Dictionary<object, object>(ReferenceEqualityComparer.Instance));
        }

        private static object Copy(object source, Dictionary<object, object> copies)
        {
            if (source == null)
                return null;
            var type = source.GetType();
            // Values of these kinds are returned as they are instead of being copied.
            if (type.IsPrimitive || type.IsEnum || source is string || source is Delegate || source is MemberInfo)
                return source;
            object copy;
            if (copies.TryGetValue(source, out copy))
                return copy;

            copy = MemberwiseCloneMethod.Invoke(source, null);
            // Recorded before the fields are copied: if A has a field pointing back to A, the
            // inner call finds A and returns its copy.
            copies.Add(source, copy);

            var array = copy as Array;
            if (array != null)
            {
                // An array of primitives is already complete after MemberwiseClone.
                if (!type.GetElementType().IsPrimitive)
                    CopyElements(array, new int[array.Rank], 0, copies);
                return copy;
            }

            for (var t = type; t != null; t = t.BaseType)
            {
                // DeclaredOnly is applied to each class in the loop, so private fields of base
                // classes are reached too.
                foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Primitive fields were already copied by MemberwiseClone.
                    if (field.FieldType.IsPrimitive)
                        continue;
                    var value = field.GetValue(copy);
                    // The backing field of an event: the copy starts without listeners.
                    if (value is Delegate && t.GetEvent(field.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null)
                        field.SetValue(copy, null);
                    else
                        field.SetValue(copy, Copy(value, copies));
                }
            }
            return copy;
        }

        private static void CopyElements(Array array, int[] indices, int dimension, Dictionary<object, object> copies)
        {
            // Bounds are read per dimension, so arrays that do not start at 0 are covered.
            for (var i = array.GetLowerBound(dimension); i <= array.GetUpperBound(dimension); i++)
            {
                indices[dimension] = i;
                if (dimension < array.Rank - 1)
                    CopyElements(array, indices, dimension + 1, copies);
                else
                    array.SetValue(Copy(array.GetValue(indices), copies), indices);
            }
        }
    }
}
