/*
 * Lets Newtonsoft.Json deserialize properties typed as the IDocument interface by creating a
 * concrete DmsDocument and filling it with the JSON.
 */
using FenraRo.Dms.Core.Interfaces;
using FenraRo.Dms.Core.Models;
using Newtonsoft.Json.Converters;
using System;

namespace FenraRo.Dms.Core.Converters
{
    public class JsonDocumentConverter : CustomCreationConverter<IDocument>
    {
        public override IDocument Create(Type objectType)
        {
            return new DmsDocument();
        }
    }
}
