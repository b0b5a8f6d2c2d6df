/*
 * Maps one row of FENBELIO_ADDITIONAL_FLDS onto a business component. Its seven column values live
 * in a nested data object, and both the typed properties and the name-based GetDataValue and
 * SetDataValue read and write that single store. Before touching any non-key column, the accessors
 * call CanAutoLoad and, when it allows, LoadByKey, so values can be fetched lazily through the one
 * key column the constructors register. Changes mark the column dirty when the value differs and
 * raise InternalOnPropertyChanged; key changes also clear IsValid and IsLoaded and call
 * NotifyParent. SERVNO is exposed as a related service request component, handled through
 * GetChild, SetChild and RemoveChild and checked in CheckChildrenInDatabase. Schema metadata is
 * built once into a static table shared by every instance, and GetFKRelationships publishes a
 * foreign key relation to CRM.CUSTPROB.
 */
namespace ObneVan.FENBELIO
{
    #region Using Directives
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using System.Threading;

    using Hansen.CRM;
    using Hansen.Core;
    using Hansen.Core.Attributes;
    using Hansen.Core.Business;
    using Hansen.Core.Data;
    #endregion // Using Directives

    /// <summary>
    /// The base class that represents a record in the Hansen system, defined by the
    /// view FENBELIO_ADDITIONAL_FLDS.
    ///<p />
    /// This file contains the FENBELIO_Additional_FldsBase class, which is the base class that business rule
    /// developers use when coding business rules for the FENBELIO_Additional_Flds entity.
    ///<p />
    /// If you subclass from FENBELIO_Additional_FldsBase, please subclass from FENBELIO_Additional_Flds instead.
    /// That class is much easier for a VB programmer to use.
    ///<p />
    /// If you subclass from FENBELIO_Additional_Flds, please do not copy and paste this comment, as it might be confusing.
    /// ie. Do not copy this comment into your subclassed code file.
    ///
    /// </summary>
    [ GeneratedCode( "Infor Global Solutions - Infor Public Sector Rev 8.4.0.92006", "8.4.0.1510" ) ]
    public abstract class FENBELIO_Additional_FldsBase : Hansen.Core.Business.EnhancedComponent
    {
        #region Data Items
        /// <summary>
        /// The class that implements the ComponentData interface. Contains the data storage items for FENBELIO_Additional_Flds.
        /// </summary>
        [ GeneratedCode( "Infor Global Solutions - Infor Public Sector Rev 8.4.0.92006", "8.4.0.1510" ) ]
        public class FENBELIO_Additional_FldsBaseData : ComponentData<FENBELIO_Additional_FldsBase.FENBELIO_Additional_FldsBaseData>
        {
            /// <summary>
            /// Public fields hold the raw column values, while null state is tracked separately
            /// through SetNull and SetNotNull on this object, so a field's value alone does not
            /// show whether the column is null.
            /// </summary>
            public string ADDBY;

            public DateTime ADDDTTM;

            public string CASENO;

            /// <summary>
            /// Key column; the constructors register it in KeyColumns, and changing it through the
            /// property or SetDataValue clears IsValid and IsLoaded.
            /// </summary>
            public int FENBELIO_ADDITIONAL_FLDSKEY;

            public string MODBY;

            public DateTime MODDTTM;

            /// <summary>
            /// Holds only the number of the related service request; the SERVNO property turns that
            /// number into a component.
            /// </summary>
            public int SERVNO;

            /// <summary>
            /// Passes 7 to the base, matching the seven fields here and the indexes 0 to 6 that
            /// GetColumnIndex hands out.
            /// </summary>
            public FENBELIO_Additional_FldsBaseData() : base(7)
            {
            }


            /// <summary>
            /// Maps a column name to its slot, ignoring case because the name is upper-cased first;
            /// for example "servno" becomes "SERVNO" and yields 6. An unknown name leaves the index
            /// at -1, and a null name throws when ToUpper is called.
            /// </summary>
            public override int GetColumnIndex( string name )
            {
                int index = -1;
                switch ( name.ToUpper() )
                {
                    case "ADDBY":
                        index = 0;
                        break;
                    case "ADDDTTM":
                        index = 1;
                        break;
                    case "CASENO":
                        index = 2;
                        break;
                    case "FENBELIO_ADDITIONAL_FLDSKEY":
                        index = 3;
                        break;
                    case "MODBY":
                        index = 4;
                        break;
                    case "MODDTTM":
                        index = 5;
                        break;
                    case "SERVNO":
                        index = 6;
                        break;
                }
                return index;
            }

            /// <summary>
            /// Copies every column value from one data object to another, field by field; only
            /// these seven fields are assigned in this method, with no call to SetDirty, SetNull or
            /// SetNotNull.
            /// </summary>
            protected override void Copy(FENBELIO_Additional_FldsBase.FENBELIO_Additional_FldsBaseData from, FENBELIO_Additional_FldsBase.FENBELIO_Additional_FldsBaseData to)
            {
                to.ADDBY = from.ADDBY;
                to.ADDDTTM = from.ADDDTTM;
                to.CASENO = from.CASENO;
                to.FENBELIO_ADDITIONAL_FLDSKEY = from.FENBELIO_ADDITIONAL_FLDSKEY;
                to.MODBY = from.MODBY;
                to.MODDTTM = from.MODDTTM;
                to.SERVNO = from.SERVNO;
            }

        }


        #endregion // Data Items
        #region Member Variables
        /// <summary>
        /// Static, so one table serves every instance; it stays null until GetSchemaTable first
        /// builds it.
        /// </summary>
        protected static SchemaTable m_SchemaTable = null;
        /// <summary>
        /// Lock object guarding the one-time build of m_SchemaTable.
        /// </summary>
        private static object m_SchemaTableSync = new object();
        /// <summary>
        /// An instance of FENBELIO_Additional_FldsBaseData that contains the underlying FENBELIO_Additional_Flds column storage.
        /// </summary>
        private FENBELIO_Additional_FldsBase.FENBELIO_Additional_FldsBaseData _fenbelio_Additional_FldsBaseData = new FENBELIO_Additional_FldsBase.FENBELIO_Additional_FldsBaseData();
        #endregion // Member Variables
        #region Constructors
        /// <summary>
        /// Constructs a new FENBELIO_Additional_Flds instance.
        /// </summary>
        public FENBELIO_Additional_FldsBase()
        {
            // The table name is set first because the DBRef on the next line is built from
            // m_sTableName.
            this.m_sTableName = "FENBELIO_ADDITIONAL_FLDS";
            KeyColumns.Add(new Hansen.Core.Data.DBRef(this.m_sTableName, "FENBELIO_ADDITIONAL_FLDSKEY"));
            // Resets every column to its NullDefault value after the key column is registered, so
            // a new instance starts from defaults rather than from leftover data.
            this.SetDefaultValues();
        }

        /// <summary>
        /// Used by the serialization framework to support load-time deserialization of a FENBELIO_Additional_Flds
        /// </summary>
        public FENBELIO_Additional_FldsBase( SerializationInfo info, StreamingContext context )
            : base( info, context )
        {
            // Repeats the setup of the parameterless constructor, which this path does not run
            // because it chains to the base serialization constructor instead.
            this.m_sTableName = "FENBELIO_ADDITIONAL_FLDS";
            this.KeyColumns.Add(new Hansen.Core.Data.DBRef(this.m_sTableName, "FENBELIO_ADDITIONAL_FLDSKEY"));
            // The column values are written back from the serialized data after all constructors
            // have run, so these null defaults hold only for columns that were not saved.
            this.SetDefaultValues();
        }
        #endregion // Constructors
        #region Public and protected properties and methods
        /// <summary>
        /// Gets or sets the CaseNumber both as a string value.  
        /// </summary>
        virtual public string CaseNumber
        {
            get
            {
                // Loads first when CanAutoLoad allows it, so the value returned can come from the
                // database rather than from the default set by SetDefaultValues.
                if ( CanAutoLoad( "CASENO" ) )
                    LoadByKey();
                return _fenbelio_Additional_FldsBaseData.CASENO;
            }
            set
            {
                // Loading before the comparison lets the dirty check below compare against the
                // loaded value instead of the default.
                if ( CanAutoLoad( "CASENO" ) )
                    LoadByKey();

                // valueChanged compares the raw incoming value with the stored one, before any
                // empty value is swapped for NullDefault.StringDefault below.
                bool valueChanged = false;
                if ( _fenbelio_Additional_FldsBaseData.CASENO != value )
                {
                    _fenbelio_Additional_FldsBaseData.SetDirty( "CASENO" );
                    valueChanged = true;
                }

                // An empty value is stored as NullDefault.StringDefault and flagged null; any
                // other value is stored as given and flagged not null.
                if ( IsEmptyValue( value ) )
                {
                    _fenbelio_Additional_FldsBaseData.SetNull( "CASENO" );
                    _fenbelio_Additional_FldsBaseData.CASENO = NullDefault.StringDefault;
                }
                else
                {
                    _fenbelio_Additional_FldsBaseData.SetNotNull( "CASENO" );
                    _fenbelio_Additional_FldsBaseData.CASENO = value;
                }

                // The event carries the stored value, which for an empty input is
                // NullDefault.StringDefault rather than the value passed in.
                if ( valueChanged )
                    InternalOnPropertyChanged( "CASENO", _fenbelio_Additional_FldsBaseData.CASENO );
            }
        }


        /// <summary>
        /// Gets or sets the FENBELIO_Additional_FldsKey both as a int value.  
        /// Maps to view column FENBELIO_Additional_Flds.FENBELIO_Additional_FldsKey, which is defined as Integer in view  and
        /// has a maximum character length of 0. Actual database column is ZEQ_FENBELIO_ADDITIONAL_FLDS.FENBELIO_ADDITIONAL_FLDSKEY, which is defined as PRIMARY.
        /// </summary>
        virtual public int FENBELIO_Additional_FldsKey
        {
            get
            {
                // No auto-load here, unlike the other columns; this is the column registered in
                // KeyColumns.
                return _fenbelio_Additional_FldsBaseData.FENBELIO_ADDITIONAL_FLDSKEY;
            }
            set
            {
                bool notifyParent = false;
                bool valueChanged = false;
                // A different key clears IsValid and IsLoaded and sets notifyParent, so
                // NotifyParent is called once the new value has been stored below.
                if ( _fenbelio_Additional_FldsBaseData.FENBELIO_ADDITIONAL_FLDSKEY != value )
                {
                    _fenbelio_Additional_FldsBaseData.SetDirty( "FENBELIO_ADDITIONAL_FLDSKEY" );
                    valueChanged = true;
                    IsValid = false;
                    IsLoaded = false;
                    notifyParent = true;
                }

                // Empty values are stored as NullDefault.IntDefault with the null flag set; other
                // values are stored as given and flagged not null.
                if ( IsEmptyValue( value ) )
                {
                    _fenbelio_Additional_FldsBaseData.SetNull( "FENBELIO_ADDITIONAL_FLDSKEY" );
                    _fenbelio_Additional_FldsBaseData.FENBELIO_ADDITIONAL_FLDSKEY = NullDefault.IntDefault;
                }
                else
                {
                    _fenbelio_Additional_FldsBaseData.SetNotNull( "FENBELIO_ADDITIONAL_FLDSKEY" );
                    _fenbelio_Additional_FldsBaseData.FENBELIO_ADDITIONAL_FLDSKEY = value;
                }

                // NotifyParent runs only after the field holds its final value, so the parent sees
                // the new key rather than the old one.
                if ( notifyParent )
                {
                    this.NotifyParent();
                }

                if ( valueChanged )
                    InternalOnPropertyChanged( "FENBELIO_ADDITIONAL_FLDSKEY", _fenbelio_Additional_FldsBaseData.FENBELIO_ADDITIONAL_FLDSKEY );
            }
        }

        /// <summary>
        /// Gets or sets the corresponding Hansen.CRM.ServiceRequest object value.  
        /// Maps to view column FENBELIO_Additional_Flds.SERVNO, which is a foreign key to CRM.CUSTPROB.SERVNO.
        /// </summary>
        public virtual Hansen.CRM.IServiceRequest SERVNO
        {
            get
            {
                // Loads first when CanAutoLoad allows it, so the child lookup below uses the
                // stored SERVNO rather than the default.
                if ( CanAutoLoad( "SERVNO" ) )
                    LoadByKey();

                Result getParResult = null;
                IComponent component = null;
                // A null column is replaced by 1 and flagged not null before the lookup, so
                // GetChild never runs on NullDefault.IntDefault; 1 matches the column's schema
                // DefaultValue. This write is not marked dirty and raises no property-changed
                // event.
                if ( _fenbelio_Additional_FldsBaseData.SERVNO == NullDefault.IntDefault )
                {
                    _fenbelio_Additional_FldsBaseData.SERVNO = 1;
                    _fenbelio_Additional_FldsBaseData.SetNotNull("SERVNO");
                }
                // GetChild looks up the Hansen.CRM.ServiceRequest child tied to the SERVNO column
                // and returns it through component; the result list it returns is inspected below.
                getParResult = GetChild( "Hansen.CRM.ServiceRequest", "SERVNO", out component, true );

                // When the first result entry has code 30, the child is given this record's SERVNO
                // as its ServiceRequestNumber. Otherwise a non-null child's number is copied back
                // into this record and a property change is raised, even when the number has not
                // changed.
                if ( getParResult[0].Code == 30 )
                {
                    ((Hansen.CRM.IServiceRequestBase)component).ServiceRequestNumber = _fenbelio_Additional_FldsBaseData.SERVNO;
                }
                else
                {
                    if ( component != null )
                    {
                            _fenbelio_Additional_FldsBaseData.SERVNO = ((Hansen.CRM.IServiceRequestBase)component).ServiceRequestNumber;
                        InternalOnPropertyChanged("SERVNO", _fenbelio_Additional_FldsBaseData.SERVNO);
                    }
                }
                // Returns null when GetChild gave back no component.
                return (Hansen.CRM.IServiceRequest)component;
            }

            set
            {
                // Loads first so the change test below compares against the stored number rather
                // than the default.
                if ( CanAutoLoad( "SERVNO" ) )
                    LoadByKey();
                    
                bool valueChanged = false;
                // Clearing counts as a change only when the column is not already
                // NullDefault.IntDefault; a new component counts only when its
                // ServiceRequestNumber differs from the stored number.
                if ( (value == null && _fenbelio_Additional_FldsBaseData.SERVNO != NullDefault.IntDefault) || (value != null && _fenbelio_Additional_FldsBaseData.SERVNO != ((Hansen.CRM.IServiceRequestBase)value).ServiceRequestNumber) )
                {
                    _fenbelio_Additional_FldsBaseData.SetDirty("SERVNO");
                    valueChanged = true;
                }
                // A null component, or one numbered 0, detaches the child and stores 1, the same
                // value the getter substitutes for a null column; any other component is attached
                // and its number stored.
                if ( value == null || ((Hansen.CRM.IServiceRequestBase)value).ServiceRequestNumber == 0 )
                { 
                    RemoveChild( "Hansen.CRM.ServiceRequest", "SERVNO" );
                    _fenbelio_Additional_FldsBaseData.SERVNO = 1;
                }
                else
                {
                    SetChild("Hansen.CRM.ServiceRequest", "SERVNO", value);
                        _fenbelio_Additional_FldsBaseData.SERVNO = ((Hansen.CRM.IServiceRequestBase)value).ServiceRequestNumber;
                }
                // The column is flagged not null on every path, including after a clear, because
                // the clear stores 1.
                _fenbelio_Additional_FldsBaseData.SetNotNull("SERVNO");
                if ( valueChanged )
                    InternalOnPropertyChanged("SERVNO", _fenbelio_Additional_FldsBaseData.SERVNO);
            }
        }
        /// <summary>
        /// The license, if any, for this component
        /// </summary>
        public override string SystemLicense
        {
            get
            {
                return "";
            }
        }
        /// <summary>
        /// The underlying data structure containing all the column values.
        /// </summary>
        [ ClientVisibility( ClientVisibility.VisibilityLevel.VisibilityEntity )]
        public override IComponentData UnderlyingDataStore
        {
            get {
                // Returns the same data object on every call; writing its public fields directly
                // calls neither SetDirty nor InternalOnPropertyChanged.
                return _fenbelio_Additional_FldsBaseData;
            }
        }

        /// <summary>
        /// Checks that all required fields are loaded.<br />
        /// </summary>
        /// <remarks>
        /// Generated from required properties in view FENBELIO.FENBELIO_ADDITIONAL_FLDS. <br />
        /// Maps to Non-System and Non-Null columns found in the underlying table ZEQ_FENBELIO_ADDITIONAL_FLDS.<br />
        ///
        /// </remarks>
        protected override Result CheckAllRequired()
        {

            Result result = Result.Success;

            // The initial Result.Success is overwritten; no column checks are added beyond those
            // of the base class.
            result = base.CheckAllRequired();
            return result;
        }

        /// <summary>
        /// Checks all component children when checkInDatabase() is called
        /// </summary>
        /// <remarks>
        /// Generated from foreign keys in view FENBELIO.FENBELIO_ADDITIONAL_FLDS. <br />
        ///
        /// </remarks>
        protected override Result CheckChildrenInDatabase()
        {
            Result result = Result.Success;
            Result checkInDatabaseResult = Result.Success;

            // Starts from the base class checks, and any failures found for SERVNO are added to
            // that result rather than replacing it.
            result = base.CheckChildrenInDatabase();

            // Each read of SERVNO runs the property getter again, including its auto-load and
            // GetChild call, so this block performs several lookups.
            if ( SERVNO != null )
            {
                checkInDatabaseResult = SERVNO.CheckInDatabase();
                if ( !checkInDatabaseResult.IsSuccess )
                {
                    // A failed database check adds a critical INVALIDSERVNO result followed by the
                    // child's own result, so callers receive both.
                    result = result.Add(new Result(FENBELIO_Additional_FldsErrors.INVALIDSERVNO, ResultSeverity.Critical, LoadLocalString("Component_ErrorInvalidRecord", new string[]{"SERVNO"})));
                    result = result.Add(checkInDatabaseResult);
                }
                else if ( IsDirty("SERVNO") && !SERVNO.IsEffective && ((IReadOnlyComponent)SERVNO).IsLoaded )
                {
                    // Reached when the child passed the database check but the column is dirty and
                    // the loaded child reports IsEffective as false; the child's IsLoaded is read
                    // through IReadOnlyComponent.
                    result = result.Add(new Result(2029, ResultSeverity.Critical, LoadLocalString("Component_ErrorNotEffective", new string[]{"SERVNO"})));
                }
                else
                {
                    // Assigning the property to itself runs the setter, which attaches the child
                    // again with SetChild and copies its ServiceRequestNumber into the column.
                    SERVNO = SERVNO;
                }
            }
            return result;
        }

#region Overridden Protected Methods
        /// <summary>
        /// Gets the data for the specified property from the underlying database.
        /// Data columns are mapped to properties in the Hansen Infor architecture.
        /// </summary>
        public override object GetDataValue( string name )
        {
            // Values come back boxed as object, so an int column arrives as a boxed Int32 and a
            // DateTime column as a boxed DateTime.
            object retVal = null;
            // The name is upper-cased, so lookups ignore case, in the same way as GetColumnIndex.
            switch ( name.ToUpper() )
            {
                case "ADDBY":
                    if ( CanAutoLoad( name ) )
                        LoadByKey();
                    retVal = _fenbelio_Additional_FldsBaseData.ADDBY;
                    break;
                case "ADDDTTM":
                    if ( CanAutoLoad( name ) )
                        LoadByKey();
                    retVal = _fenbelio_Additional_FldsBaseData.ADDDTTM;
                    break;
                case "CASENO":
                    if ( CanAutoLoad( name ) )
                        LoadByKey();
                    retVal = _fenbelio_Additional_FldsBaseData.CASENO;
                    break;
                case "FENBELIO_ADDITIONAL_FLDSKEY":
                    // The key is returned directly, without CanAutoLoad or LoadByKey.
                    retVal = _fenbelio_Additional_FldsBaseData.FENBELIO_ADDITIONAL_FLDSKEY;
                    break;
                case "MODBY":
                    if ( CanAutoLoad( name ) )
                        LoadByKey();
                    retVal = _fenbelio_Additional_FldsBaseData.MODBY;
                    break;
                case "MODDTTM":
                    if ( CanAutoLoad( name ) )
                        LoadByKey();
                    retVal = _fenbelio_Additional_FldsBaseData.MODDTTM;
                    break;
                case "SERVNO":
                    if ( CanAutoLoad( name ) )
                        LoadByKey();
                    // Returns the raw number rather than the related component that the SERVNO
                    // property exposes, and without the substitution of 1 that the property getter
                    // makes.
                    retVal = _fenbelio_Additional_FldsBaseData.SERVNO;
                    break;
                default:
                    // Names not listed here are passed to the base class unchanged, and its answer
                    // is returned.
                    retVal = base.GetDataValue(name);
                    break;
            };
            return retVal;
        }

        /// <summary>
        /// Populates the passed RelationPool collection with the CRelation objects tht represent the
        /// foreign key relationships for this entity.
        /// </summary>
        public static Result GetFKRelationships( ref RelationPool oFKRelationships )
        {
            // The result is never changed from Result.Success; the pool passed by ref is modified
            // in place.
            Result result = Result.Success;
            // The pool is checked under the key "FK_FENBELIO_SERVNO1", which is also the key used
            // to add the relation. Calling this method again on the same pool therefore adds
            // nothing.
            if ( !oFKRelationships.ContainsKey( "FK_FENBELIO_SERVNO1" ) )
            {
                // Describes the link from this view's SERVNO to the SERVNO column of CRM.CUSTPROB,
                // the same target set on the SERVNO SchemaColumn in GetSchemaTable.
                CRelation cRelation = new CRelation();
                cRelation.Name = "FK_FENBELIO_SERVNO" ;
                cRelation.FromProdFamAndTable = "FENBELIO.FENBELIO_ADDITIONAL_FLDS";
                cRelation.FromKey = "SERVNO";
                cRelation.ToProdFamAndTable = "CRM.CUSTPROB";
                cRelation.ToKey = "SERVNO";
                cRelation.CommonID = "FENBELIO_SERVNO";
                oFKRelationships.Add( "FK_FENBELIO_SERVNO1", cRelation );
            }
            return result;
        }

        /// <summary>
        /// Returns a strongly typed FENBELIO_Additional_Flds from a parent object.
        /// </summary>
        /// <param name="oParentObject">The parent object used to retieve the child object.</param>
        /// <returns>The FENBELIO_Additional_Flds instance, or null if none was loaded.</returns>
        public static FENBELIO_Additional_Flds GetInstanceFromParent( IComponent oParentObject, ref Result oResult )
        {
            Result result = Result.Success;
            IEnhancedComponent enhancedChild = null;
            FENBELIO_Additional_Flds child = null;
            // Loads the component by its moniker string, with the parent passed along; the moniker
            // equals the Moniker set on the schema table in GetSchemaTable.
            result = ServerApplication.LoadPersonalizedComponent( "ObneVan.FENBELIO.FENBELIO_Additional_Flds", oParentObject, out enhancedChild );
            if ( enhancedChild != null )
            {
                // The direct cast means a loaded component of any other type would throw
                // InvalidCastException here.
                child = (FENBELIO_Additional_Flds)enhancedChild;
            }

            // oResult is written only on failure, so on success the caller's existing value is
            // left as it was.
            if ( result.HasFailed )
                oResult = result;

            return child;
        }


        
        /// <summary>
        /// Builds the schema description on first use with double-checked locking. The unlocked
        /// null test skips the lock once the table exists, and the second test inside the lock
        /// stops two threads that both saw null from building it twice.
        /// </summary>
        public static Result GetSchemaTable(out SchemaTable oTable)
        {
            Result result = Result.Success;
            if ( m_SchemaTable == null )
            {
                bool taken = false;
                try
                {
                    // The ref flag becomes true only once the lock is held, so the finally block
                    // releases the lock only when it was actually taken.
                    System.Threading.Monitor.Enter(m_SchemaTableSync, ref taken);
                    if ( m_SchemaTable == null )
                    {

                        // Each column is added under its upper-case name, the same names that
                        // GetColumnIndex, GetDataValue and SetDataValue switch on.
                        SchemaTable aTable = new SchemaTable();
                        aTable.Name = "FENBELIO_ADDITIONAL_FLDS";
                        aTable.Owner = "FENBELIO";
                        aTable.CommonID = "FENBELIO_Additional_Flds";
                        aTable.ProductFamily = "FENBELIO";
                        aTable.HasNullRec = true;
                        aTable.Moniker = "ObneVan.FENBELIO.FENBELIO_Additional_Flds";
                        aTable.TableType = TableType.Table;

                        SchemaColumn aColumn;

                        aColumn = new SchemaColumn();
                        aColumn.Name = "ADDBY";
                        aColumn.CommonID = "AddedBy";
                        aColumn.DataType = "V"; 
                        aColumn.ParentObject = aTable;
                        aColumn.Length = 30; 
                        aColumn.UseSearchOrder = 0;
                        aColumn.ShowSearchOrder = 0;
                        aColumn.DefaultValue = ""; 
                        aColumn.HasCheckConstraint = false;
                        aTable.Columns.Add("ADDBY", aColumn);

                        aColumn = new SchemaColumn();
                        aColumn.Name = "ADDDTTM";
                        aColumn.CommonID = "AddedDateTime";
                        aColumn.DataType = "T"; 
                        aColumn.ParentObject = aTable;
                        aColumn.Length = 0; 
                        aColumn.UseSearchOrder = 0;
                        aColumn.ShowSearchOrder = 0;
                        // ADDDTTM defaults to the GETDATE() database expression rather than a
                        // literal value.
                        aColumn.DefaultValue = "GETDATE()"; 
                        aColumn.HasCheckConstraint = false;
                        aTable.Columns.Add("ADDDTTM", aColumn);

                        aColumn = new SchemaColumn();
                        aColumn.Name = "CASENO";
                        aColumn.CommonID = "CaseNumber";
                        aColumn.DataType = "V"; 
                        aColumn.ParentObject = aTable;
                        aColumn.Length = 20; 
                        aColumn.UseSearchOrder = 0;
                        aColumn.ShowSearchOrder = 0;
                        aColumn.DefaultValue = ""; 
                        aColumn.HasCheckConstraint = false;
                        aTable.Columns.Add("CASENO", aColumn);

                        aColumn = new SchemaColumn();
                        aColumn.Name = "FENBELIO_ADDITIONAL_FLDSKEY";
                        aColumn.CommonID = "FENBELIO_Additional_FldsKey";
                        aColumn.DataType = "I"; 
                        aColumn.ParentObject = aTable;
                        aColumn.Length = 0; 
                        aColumn.UseSearchOrder = 0;
                        aColumn.ShowSearchOrder = 0;
                        aColumn.DefaultValue = ""; 
                        aColumn.HasCheckConstraint = false;
                        // The key column is marked PRIMARY, points at
                        // ZEQ_FENBELIO_ADDITIONAL_FLDS, and is the only entry added to
                        // PrimaryKeyColl.
                        aColumn.Key  = "PRIMARY";
                        aColumn.RefTable  = "ZEQ_FENBELIO_ADDITIONAL_FLDS";
                        aTable.PrimaryKeyColl.Add("FENBELIO_ADDITIONAL_FLDSKEY");
                        aTable.Columns.Add("FENBELIO_ADDITIONAL_FLDSKEY", aColumn);

                        aColumn = new SchemaColumn();
                        aColumn.Name = "MODBY";
                        aColumn.CommonID = "LastModifiedBy";
                        aColumn.DataType = "V"; 
                        aColumn.ParentObject = aTable;
                        aColumn.Length = 30; 
                        aColumn.UseSearchOrder = 0;
                        aColumn.ShowSearchOrder = 0;
                        aColumn.DefaultValue = ""; 
                        aColumn.HasCheckConstraint = false;
                        aTable.Columns.Add("MODBY", aColumn);

                        aColumn = new SchemaColumn();
                        aColumn.Name = "MODDTTM";
                        aColumn.CommonID = "LastModifiedDateTime";
                        aColumn.DataType = "T"; 
                        aColumn.ParentObject = aTable;
                        aColumn.Length = 0; 
                        aColumn.UseSearchOrder = 0;
                        aColumn.ShowSearchOrder = 0;
                        aColumn.DefaultValue = ""; 
                        aColumn.HasCheckConstraint = false;
                        aTable.Columns.Add("MODDTTM", aColumn);

                        aColumn = new SchemaColumn();
                        aColumn.Name = "SERVNO";
                        aColumn.CommonID = "SERVNO";
                        aColumn.DataType = "I"; 
                        aColumn.ParentObject = aTable;
                        aColumn.Length = 0; 
                        aColumn.UseSearchOrder = 0;
                        aColumn.ShowSearchOrder = 0;
                        // A default of 1 is the same number the SERVNO property stores when the
                        // column is null or cleared.
                        aColumn.DefaultValue = "1"; 
                        aColumn.HasCheckConstraint = false;
                        // These three settings carry the same foreign key target that
                        // GetFKRelationships records in its CRelation.
                        aColumn.FKey  = "CRM.CUSTPROB";
                        aColumn.FKeyAsCommonID  = "CRM.ServiceRequest";
                        aColumn.FKeyColName  = "SERVNO";
                        aTable.Columns.Add("SERVNO", aColumn);
                        // The static field is assigned only after every column has been added to
                        // the table.
                        m_SchemaTable = aTable;
                    }
                }
                finally
                {
                   if (taken) System.Threading.Monitor.Exit(m_SchemaTableSync);
                }
                
            }
            // Every caller receives the same shared instance, whether or not this call built it.
            oTable = m_SchemaTable;
            return result;
        }


        public static string GetTableNameOfChildCollection( string sFKCommonID )
        {
            // Returns null whatever foreign key id is passed.
            return null;
        }
    
        protected override Result GetTheSchemaTable(out SchemaTable oTable)
        {
            Result result = Result.Success;
            oTable = null;

            // oTable is the shared static table from GetSchemaTable; parent class columns are
            // appended only when that call succeeded, and a failing result is returned as is.
            result = GetSchemaTable(out oTable);

            if ( result.IsSuccess )
            {
                result = this.AppendParentClassColumnsToSchema(ref oTable);
            }
            return result;
        }

        /// <summary>
        /// Sets the data for the specified property in the underlying database.
        /// Data columns are mapped to properties in the Hansen Infor architecture.
        /// </summary>
        public override Result SetDataValue( string name, object value )
        {
            // Each case checks the runtime type with is before storing. A null or mistyped value
            // fails that test, leaves the column unchanged, and returns a 28011 error naming the
            // column, the expected type and the value; for example, the string "5" for SERVNO
            // fails because it is not a boxed int.
            Result result = Result.Success;
            switch ( name.ToUpper() )
            {
                case "ADDBY":
                    if ( CanAutoLoad( name ) )
                        LoadByKey();
                    if ( value is string )
                    {
                        // The value is stored as passed, and IsEmptyValue then decides only the
                        // null flag; unlike the CaseNumber property, an empty value is not
                        // replaced by NullDefault.StringDefault.
                        if ( (string)value != _fenbelio_Additional_FldsBaseData.ADDBY )
                        {
                            _fenbelio_Additional_FldsBaseData.SetDirty( "ADDBY" );
                            _fenbelio_Additional_FldsBaseData.ADDBY = (string)value;
                            InternalOnPropertyChanged( "ADDBY", _fenbelio_Additional_FldsBaseData.ADDBY );                        
                        }
                        // The null flag is updated even when the value is unchanged, so an equal
                        // but empty value still ends up flagged null.
                        if (IsEmptyValue( value ) )
                        {
                            _fenbelio_Additional_FldsBaseData.SetNull("ADDBY");
                        }
                        else
                        {
                            _fenbelio_Additional_FldsBaseData.SetNotNull("ADDBY");
                        }
                    }
                    else
                    {
                        result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.String", System.Convert.ToString(value)}));
                    }
                    break;
                case "ADDDTTM":
                    if ( CanAutoLoad( name ) )
                        LoadByKey();
                    if ( value is DateTime )
                    {
                        // DateTime != compares ticks only, so a value that differs only in Kind
                        // counts as unchanged and is not stored.
                        if ( (DateTime)value != _fenbelio_Additional_FldsBaseData.ADDDTTM )
                        {
                            _fenbelio_Additional_FldsBaseData.SetDirty( "ADDDTTM" );
                            _fenbelio_Additional_FldsBaseData.ADDDTTM = (DateTime)value;
                            InternalOnPropertyChanged( "ADDDTTM", _fenbelio_Additional_FldsBaseData.ADDDTTM );                        
                        }
                        if (IsEmptyValue( value ) )
                        {
                            _fenbelio_Additional_FldsBaseData.SetNull("ADDDTTM");
                        }
                        else
                        {
                            _fenbelio_Additional_FldsBaseData.SetNotNull("ADDDTTM");
                        }
                    }
                    else
                    {
                        result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.DateTime", System.Convert.ToString(value)}));
                    }
                    break;
                case "CASENO":
                    if ( CanAutoLoad( name ) )
                        LoadByKey();
                    if ( value is string )
                    {
                        if ( (string)value != _fenbelio_Additional_FldsBaseData.CASENO )
                        {
                            _fenbelio_Additional_FldsBaseData.SetDirty( "CASENO" );
                            _fenbelio_Additional_FldsBaseData.CASENO = (string)value;
                            InternalOnPropertyChanged( "CASENO", _fenbelio_Additional_FldsBaseData.CASENO );                        
                        }
                        if (IsEmptyValue( value ) )
                        {
                            _fenbelio_Additional_FldsBaseData.SetNull("CASENO");
                        }
                        else
                        {
                            _fenbelio_Additional_FldsBaseData.SetNotNull("CASENO");
                        }
                    }
                    else
                    {
                        result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.String", System.Convert.ToString(value)}));
                    }
                    break;
                case "FENBELIO_ADDITIONAL_FLDSKEY":
                    // The key case skips auto-load, like the key property. A change clears IsValid
                    // and IsLoaded before the new value is stored, then calls NotifyParent before
                    // raising the change event.
                    if ( value is int )
                    {
                        if ( (int)value != _fenbelio_Additional_FldsBaseData.FENBELIO_ADDITIONAL_FLDSKEY )
                        {
                            _fenbelio_Additional_FldsBaseData.SetDirty( "FENBELIO_ADDITIONAL_FLDSKEY" );
                            IsValid = false;
                            IsLoaded = false;
                            _fenbelio_Additional_FldsBaseData.FENBELIO_ADDITIONAL_FLDSKEY = (int)value;
                            NotifyParent();
                            InternalOnPropertyChanged( "FENBELIO_ADDITIONAL_FLDSKEY", _fenbelio_Additional_FldsBaseData.FENBELIO_ADDITIONAL_FLDSKEY );
                        }
                        if (IsEmptyValue( value ) )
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
                        result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.Int32", System.Convert.ToString(value)}));
                    }
                    break;
                case "MODBY":
                    if ( CanAutoLoad( name ) )
                        LoadByKey();
                    if ( value is string )
                    {
                        if ( (string)value != _fenbelio_Additional_FldsBaseData.MODBY )
                        {
                            _fenbelio_Additional_FldsBaseData.SetDirty( "MODBY" );
                            _fenbelio_Additional_FldsBaseData.MODBY = (string)value;
                            InternalOnPropertyChanged( "MODBY", _fenbelio_Additional_FldsBaseData.MODBY );                        
                        }
                        if (IsEmptyValue( value ) )
                        {
                            _fenbelio_Additional_FldsBaseData.SetNull("MODBY");
                        }
                        else
                        {
                            _fenbelio_Additional_FldsBaseData.SetNotNull("MODBY");
                        }
                    }
                    else
                    {
                        result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.String", System.Convert.ToString(value)}));
                    }
                    break;
                case "MODDTTM":
                    if ( CanAutoLoad( name ) )
                        LoadByKey();
                    if ( value is DateTime )
                    {
                        if ( (DateTime)value != _fenbelio_Additional_FldsBaseData.MODDTTM )
                        {
                            _fenbelio_Additional_FldsBaseData.SetDirty( "MODDTTM" );
                            _fenbelio_Additional_FldsBaseData.MODDTTM = (DateTime)value;
                            InternalOnPropertyChanged( "MODDTTM", _fenbelio_Additional_FldsBaseData.MODDTTM );                        
                        }
                        if (IsEmptyValue( value ) )
                        {
                            _fenbelio_Additional_FldsBaseData.SetNull("MODDTTM");
                        }
                        else
                        {
                            _fenbelio_Additional_FldsBaseData.SetNotNull("MODDTTM");
                        }
                    }
                    else
                    {
                        result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.DateTime", System.Convert.ToString(value)}));
                    }
                    break;
                case "SERVNO":
                    if ( CanAutoLoad( name ) )
                        LoadByKey();
                    if ( value is int )
                    {
                        // This path stores the number only: it calls neither SetChild nor
                        // RemoveChild, unlike the SERVNO property, and does not substitute 1 for
                        // an empty value.
                        if ( (int)value != _fenbelio_Additional_FldsBaseData.SERVNO )
                        {
                            _fenbelio_Additional_FldsBaseData.SetDirty( "SERVNO" );
                            _fenbelio_Additional_FldsBaseData.SERVNO = (int)value;
                            InternalOnPropertyChanged( "SERVNO", _fenbelio_Additional_FldsBaseData.SERVNO );                        
                        }
                        if (IsEmptyValue( value ) )
                        {
                            _fenbelio_Additional_FldsBaseData.SetNull("SERVNO");
                        }
                        else
                        {
                            _fenbelio_Additional_FldsBaseData.SetNotNull("SERVNO");
                        }
                    }
                    else
                    {
                        result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.Int32", System.Convert.ToString(value)}));
                    }
                    break;
                default:
                    // Names not listed here are passed to the base class, and its result is
                    // returned.
                    result = base.SetDataValue(name,value);
                    break;
            };
            return result;
        }

        /// <summary>
        /// Sets the class columns in their default states.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Both constructors call this method; every column gets the NullDefault value for its
            // type, and the base reset runs last.
            _fenbelio_Additional_FldsBaseData.ADDBY = NullDefault.StringDefault;
            _fenbelio_Additional_FldsBaseData.ADDDTTM = NullDefault.DateTimeDefault;
            _fenbelio_Additional_FldsBaseData.CASENO = NullDefault.StringDefault;
            _fenbelio_Additional_FldsBaseData.FENBELIO_ADDITIONAL_FLDSKEY = NullDefault.IntDefault;
            _fenbelio_Additional_FldsBaseData.MODBY = NullDefault.StringDefault;
            _fenbelio_Additional_FldsBaseData.MODDTTM = NullDefault.DateTimeDefault;
            _fenbelio_Additional_FldsBaseData.SERVNO = NullDefault.IntDefault;
            base.SetDefaultValues();
        }
#endregion // Protected Methods

#endregion // Public and protected properties and methods
    } // FENBELIO_Additional_FldsBase
} // ObneVan.FENBELIO
