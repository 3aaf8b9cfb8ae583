/*
 * A key/value metadata entry, plus two ways of comparing entries. Both ways compare only keys, one
 * ignoring case and one not.
 */
using FenraRo.Dms.Core.Interfaces;
using System;
using System.Collections.Generic;

namespace FenraRo.Dms.Core.Models
{
    public class DmsDocumentMetadata : IDocumentMeta, IEquatable<IDocumentMeta>
    {
        public string Key { get; set; }
        public object Value { get; set; }

        public bool Equals(IDocumentMeta other)
        {
            // Keys are compared with invariant culture, ignoring case, so "Description" equals
            // "description"; Value is not compared.
            return Key.Equals(other.Key, StringComparison.InvariantCultureIgnoreCase);
        }

        public override int GetHashCode()
        {
            // The hash combines Key and Value.
            return new { Key, Value }.GetHashCode();
        }
    }

    public class DmsDocumentMetadataEquality : IEqualityComparer<IDocumentMeta>
    {
        public bool Equals(IDocumentMeta x, IDocumentMeta y)
        {
            // This comparer compares keys case-sensitively and ordinally.
            if (x.Key.Equals(y.Key))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns 0 for every entry, so hashed collections put all entries in one bucket and leave
        /// the decision to Equals.
        /// </summary>
        public int GetHashCode(IDocumentMeta obj)
        {
            return 0;
        }
    }
}
