/*
 * Concrete collection of these components. It only passes the default and deserialization
 * constructors through to its base, which sets the table name, adds the key column and applies the
 * default values.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Hansen.Core;
using Hansen.Core.Attributes;
using Hansen.Core.Data;
using Hansen.Core.Business;
using Hansen.Core.Localization;
using Hansen.DAS;

namespace ObneVan.FENBELIO
{
	[Serializable]
	public class FENBELIO_Additional_FldsCollection : FENBELIO_Additional_FldsCollectionBase
	{
        #region Constructors
        public FENBELIO_Additional_FldsCollection() : base() {}
        public FENBELIO_Additional_FldsCollection(
				SerializationInfo info, StreamingContext context)
				: base(info, context) {}
        #endregion
    }
}
