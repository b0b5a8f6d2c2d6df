using System;
using System.CodeDom.Compiler;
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
	/// <summary>
	/// This is the base class for <see cref="ObneVan.FENBELIO.FENBELIO_Additional_FldsCollection"/> and it contains the generated code for that collection of <see cref="ObneVan.FENBELIO.FENBELIO_Additional_Flds"/> components.
	/// </summary>
	[GeneratedCode("Infor Global Solutions - Infor Public Sector Rev 8.4.0.92006", "8.4.0.1510")]
	public class FENBELIO_Additional_FldsCollectionBase : EnhancedComponentCollection
	{
        #region Fields
        private FENBELIO_Additional_FldsBase.FENBELIO_Additional_FldsBaseData _fenbelio_Additional_FldsBaseData = new ObneVan.FENBELIO.FENBELIO_Additional_FldsBase.FENBELIO_Additional_FldsBaseData();
        #endregion

        #region Constructors
		public FENBELIO_Additional_FldsCollectionBase() : base()
		{
			m_sTableName = "FENBELIO_ADDITIONAL_FLDS";
			KeyColumns.Add(new DBRef(m_sTableName, "FENBELIO_ADDITIONAL_FLDSKEY"));
			SetDefaultValues();
		}

		public FENBELIO_Additional_FldsCollectionBase(
				SerializationInfo info,
				StreamingContext context) : base(info, context)
		{
			m_sTableName = "FENBELIO_ADDITIONAL_FLDS";
			KeyColumns.Add(new DBRef(m_sTableName, "FENBELIO_ADDITIONAL_FLDSKEY"));
			SetDefaultValues();
		}
        #endregion

        #region Properties
		protected override string ChildMoniker
		{
			get { return "ObneVan.FENBELIO.FENBELIO_Additional_Flds"; }
		}

		public virtual System.Int32 FENBELIO_Additional_FldsKey
        {
            get { return _fenbelio_Additional_FldsBaseData.FENBELIO_ADDITIONAL_FLDSKEY; }            
            set
			{
                bool bParentNotify = false;
                bool bPropertyChangedNotify = false;
                
                if(_fenbelio_Additional_FldsBaseData.FENBELIO_ADDITIONAL_FLDSKEY != value)
                {
                    _fenbelio_Additional_FldsBaseData.SetDirty("FENBELIO_ADDITIONAL_FLDSKEY");
                    bPropertyChangedNotify = true;
                    this.IsValid = false;
                    this.IsLoaded = false;
                    bParentNotify = true;
                }

                if(Hansen.Core.Business.Component.IsEmptyValue(value))
                {
                    _fenbelio_Additional_FldsBaseData.SetNull("FENBELIO_ADDITIONAL_FLDSKEY");
					_fenbelio_Additional_FldsBaseData.FENBELIO_ADDITIONAL_FLDSKEY = NullDefault.IntDefault;
                }
                else
                {
                    _fenbelio_Additional_FldsBaseData.SetNotNull("FENBELIO_ADDITIONAL_FLDSKEY");
                    _fenbelio_Additional_FldsBaseData.FENBELIO_ADDITIONAL_FLDSKEY = value;
                }

                if (bParentNotify)
                {
                    this.NotifyParent();
                }

                if (bPropertyChangedNotify)
                {
                    this.InternalOnPropertyChanged("FENBELIO_ADDITIONAL_FLDSKEY", _fenbelio_Additional_FldsBaseData.FENBELIO_ADDITIONAL_FLDSKEY);
                }

			}
		}

        public override string SystemLicense
        {
			  get { return "";}
        }
        #endregion
        
        #region Data Store
		/// <summary>
		/// Gets the UnderlyingDataStore object.
		/// </summary>
		[ClientVisibility(Hansen.Core.Attributes.ClientVisibility.VisibilityLevel.Internal)]
		public override IComponentData UnderlyingDataStore { get { return _fenbelio_Additional_FldsBaseData; } }
        #endregion
        
        #region Methods
		public override object GetDataValue(String name)
		{
			object returnValue = null;
            switch(name.ToUpper())
			{
				case "FENBELIO_ADDITIONAL_FLDSKEY":
					returnValue = _fenbelio_Additional_FldsBaseData.FENBELIO_ADDITIONAL_FLDSKEY;
					break;
				default:
				{
					returnValue = base.GetDataValue(name);
					break;
				}
			}
			return returnValue;
		}
		/// <summary>
		/// Static method to create or retrieve an instance of <see cref="ObneVan.FENBELIO.FENBELIO_Additional_FldsCollection"/> component.
		/// </summary>
        /// <param name="oParentObject">Parent object for the component.</param>
        /// <param name="oResult">Output result parameter containing success or failure status.</param>
		public static FENBELIO_Additional_FldsCollection GetInstanceFromParent(IComponent oParentObject, ref Result oResult)
        {
            Result result = Result.Success;
            IEnhancedComponent iObject = null;
            FENBELIO_Additional_FldsCollection rObject = null;

            result = ServerApplication.LoadPersonalizedComponent("ObneVan.FENBELIO.FENBELIO_Additional_FldsCollection", oParentObject, out iObject);
            if (iObject != null)
            {
                rObject = (FENBELIO_Additional_FldsCollection)iObject;
            }

            if (result.HasFailed)
            {
                oResult = result;
            }
            return rObject;
        }
        /// <summary>
        /// Static method to retrieve <see cref="Hansen.Core.Data.SchemaTable"/> object that represents the schema for the table 'FENBELIO_ADDITIONAL_FLDS'.
        /// </summary>
        /// <param name="oTable">Schema object that is returning.</param>
        /// <returns>Success or failed result of this method.</returns>
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			return FENBELIO_Additional_FldsBase.GetSchemaTable (out oTable);
		}
		  
        /// <summary>
        /// Internal method to retrieve the SchemaTable object
        /// </summary>
        /// <returns>FENBELIO_ADDITIONAL_FLDS SchemaTable object</returns>
		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
            oTable = null;
			return FENBELIO_Additional_FldsBase.GetSchemaTable (out oTable);
        }

		/// <summary>
		/// Sets the value of the data store pointer specifed
		/// </summary>
		/// <param name="name">Name of property you are looking for.</param>
		/// <param name="value">Value of the property you are looking for.</param>
		/// <returns>Returns a <see cref="Hansen.Core.Result"/> object specifying sucess or failure of the method.</returns>
		public override Result SetDataValue(String name, object value)
		{
            Result rReturn = Result.Success;
            switch(name.ToUpper())
			{
				case "FENBELIO_ADDITIONAL_FLDSKEY":
                    if (value is System.Int32)
                    {
                        if (_fenbelio_Additional_FldsBaseData.FENBELIO_ADDITIONAL_FLDSKEY != (System.Int32)value)
						{
                            _fenbelio_Additional_FldsBaseData.SetDirty("FENBELIO_ADDITIONAL_FLDSKEY");
                            this.IsValid = false;
                            this.IsLoaded = false;
                            _fenbelio_Additional_FldsBaseData.FENBELIO_ADDITIONAL_FLDSKEY = (System.Int32)value;
                            this.NotifyParent();
						    this.InternalOnPropertyChanged("FENBELIO_ADDITIONAL_FLDSKEY", _fenbelio_Additional_FldsBaseData.FENBELIO_ADDITIONAL_FLDSKEY);
						}
                        if (Hansen.Core.Business.Component.IsEmptyValue(value))
                        {
                            _fenbelio_Additional_FldsBaseData.SetNull("FENBELIO_ADDITIONAL_FLDSKEY");
                        }
                        else
                        {
                            _fenbelio_Additional_FldsBaseData.SetNotNull("FENBELIO_ADDITIONAL_FLDSKEY");
                        }
                    }
                    else
                    {
                        rReturn = new Result(
                            28011,
                            ResultSeverity.Error, 
                            LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", System.Convert.ToString(value))
                            );
                    }

					break;
				default:
				{
					rReturn = base.SetDataValue(name, value);
					break;
				}				
			}
			return rReturn;
		}
		/// <summary>
		/// This method sets default values into the component.
		/// Note that if the component has been modified and not saved the modifications will be lost. 
		/// </summary>
		public override void SetDefaultValues()
		{
            _fenbelio_Additional_FldsBaseData.ADDBY = NullDefault.StringDefault;
            _fenbelio_Additional_FldsBaseData.ADDDTTM = NullDefault.DateTimeDefault;
            _fenbelio_Additional_FldsBaseData.CASENO = NullDefault.StringDefault;
            _fenbelio_Additional_FldsBaseData.FENBELIO_ADDITIONAL_FLDSKEY = NullDefault.IntDefault;
            _fenbelio_Additional_FldsBaseData.MODBY = NullDefault.StringDefault;
            _fenbelio_Additional_FldsBaseData.MODDTTM = NullDefault.DateTimeDefault;
            _fenbelio_Additional_FldsBaseData.SERVNO = NullDefault.IntDefault;
			base.SetDefaultValues();
		}
        #endregion
	}
}
