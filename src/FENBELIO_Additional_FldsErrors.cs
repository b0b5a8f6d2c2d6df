using System.CodeDom.Compiler;
using Hansen.Core;

namespace ObneVan.FENBELIO
{
	#region Message Codes
	/// <summary>
	/// Structure holding error codes for <see cref="ObneVan.FENBELIO.FENBELIO_Additional_Flds"/>.
	/// </summary>
	[GeneratedCode("Infor Global Solutions - Infor Public Sector Rev 8.4.0.92006", "8.4.0.1510")]
	[System.Xml.Serialization.XmlType("ObneVan.FENBELIO.FENBELIO_Additional_FldsErrors")]
	public struct FENBELIO_Additional_FldsErrors
	{
		public const long INVALIDSERVNO = 549181557844036; 
	}
	#endregion
}
