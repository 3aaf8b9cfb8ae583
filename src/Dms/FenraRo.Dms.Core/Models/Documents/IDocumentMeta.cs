/*
 * A metadata entry: a string key with a value of any type, comparable through IEquatable.
 */
using System;

namespace FenraRo.Dms.Core.Interfaces
{
    public interface IDocumentMeta : IEquatable<IDocumentMeta>
    {
        string Key { get; set; }
        object Value { get; set; }
    }
}
