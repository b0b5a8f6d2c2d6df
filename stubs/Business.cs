// Stand-in for the host framework (Hansen.Core.Business): a small in-memory replacement written for
// this component's build and tests, not the real framework.
namespace Hansen.Core.Business
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Hansen.Core.Data;
    using Hansen.Core.Localization;
    using Hansen.DAS;

    /// <summary>
    /// What a component and a collection share: the table, the key, the state flags, the property-change
    /// event and the serialized form, which holds the value of each column of the schema.
    /// </summary>
    [Serializable]
    public abstract class Component : IEnhancedComponent, ISerializable, IDeserializationCallback
    {
        public const long UnknownColumnCode = 2021;

        protected string m_sTableName;
        internal bool m_bLoading;
        private readonly SerializationInfo m_SerializedValues;

        protected Component()
        {
        }

        protected Component( SerializationInfo info, StreamingContext context )
        {
            m_SerializedValues = info;
        }

        /// <summary>
        /// Raised with the column's name and its new value.
        /// </summary>
        public event Action<string, object> PropertyChanged;

        public IComponent Parent { get; internal set; }

        public List<DBRef> KeyColumns { get; } = new List<DBRef>();

        public bool IsValid { get; protected internal set; }

        public bool IsLoaded { get; protected internal set; }

        public abstract IComponentData UnderlyingDataStore { get; }

        public abstract string SystemLicense { get; }

        internal object KeyValue
        {
            get { return GetDataValue( KeyColumns[0].Column ); }
        }

        public static bool IsEmptyValue( object value )
        {
            return value == null || value.Equals( NullDefault.IntDefault ) || value.Equals( NullDefault.StringDefault )
                || value.Equals( NullDefault.DateTimeDefault );
        }

        public virtual object GetDataValue( string name )
        {
            return null;
        }

        public virtual Result SetDataValue( string name, object value )
        {
            return new Result( UnknownColumnCode, ResultSeverity.Error, LoadLocalString( "Component_ErrorUnknownColumn", m_sTableName, name ) );
        }

        public virtual void SetDefaultValues()
        {
        }

        protected abstract Result GetTheSchemaTable( out SchemaTable oTable );

        protected string LoadLocalString( string id, params string[] args )
        {
            return LocalStrings.Format( id, args );
        }

        /// <summary>
        /// Tells the parent that a child changed: the parent is then no longer valid.
        /// </summary>
        protected void NotifyParent()
        {
            Component parent = Parent as Component;
            if ( parent != null )
                parent.IsValid = false;
        }

        protected void InternalOnPropertyChanged( string name, object value )
        {
            PropertyChanged?.Invoke( name, value );
        }

        public virtual void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            SchemaTable table;
            GetTheSchemaTable( out table );
            foreach ( string column in table.Columns.Keys )
                info.AddValue( column, GetDataValue( column ) );
        }

        /// <summary>
        /// Writes the serialized values back once the derived constructors have set the defaults.
        /// </summary>
        public virtual void OnDeserialization( object sender )
        {
            m_bLoading = true;
            foreach ( SerializationEntry entry in m_SerializedValues )
                SetDataValue( entry.Name, entry.Value );
            m_bLoading = false;
        }
    }

    /// <summary>
    /// One record of a table, kept in the in-memory store.
    /// </summary>
    [Serializable]
    public abstract class EnhancedComponent : Component, IReadOnlyComponent
    {
        public const long NotFoundCode = 2022;
        public const long DuplicateKeyCode = 2023;
        public const long NewChildCode = 30;

        private readonly Dictionary<string, IComponent> m_Children = new Dictionary<string, IComponent>();

        protected EnhancedComponent()
        {
        }

        protected EnhancedComponent( SerializationInfo info, StreamingContext context ) : base( info, context )
        {
        }

        public virtual Result Add()
        {
            return InTransaction( "A_" + m_sTableName, AddInternal );
        }

        public virtual Result Update()
        {
            return InTransaction( "U_" + m_sTableName, UpdateInternal );
        }

        public virtual Result Delete()
        {
            return InTransaction( "D_" + m_sTableName, DeleteInternal );
        }

        public bool IsDirty( string column )
        {
            return UnderlyingDataStore.IsDirty( column );
        }

        /// <summary>
        /// Loads the record by its key; fails when no row has it.
        /// </summary>
        public Result CheckInDatabase()
        {
            return LoadByKey();
        }

        public override void OnDeserialization( object sender )
        {
            base.OnDeserialization( sender );
            IsLoaded = true;
        }

        protected virtual Result CheckAllRequired()
        {
            return Result.Success;
        }

        protected virtual Result CheckChildrenInDatabase()
        {
            return Result.Success;
        }

        /// <summary>
        /// The class derives straight from EnhancedComponent: there is no parent class whose columns would be added.
        /// </summary>
        protected Result AppendParentClassColumnsToSchema( ref SchemaTable oTable )
        {
            return Result.Success;
        }

        protected bool CanAutoLoad( string column )
        {
            return !IsLoaded && !m_bLoading && !IsEmptyValue( KeyValue );
        }

        /// <summary>
        /// Copies the stored row of the key into the data, clean; fails when no row has the key.
        /// </summary>
        protected internal Result LoadByKey()
        {
            IComponentData row = Database.Read( m_sTableName, (int)KeyValue );
            if ( row == null )
                return NotFound();
            UnderlyingDataStore.CopyFrom( row );
            IsLoaded = true;
            IsValid = true;
            return Result.Success;
        }

        protected Result AddInternal()
        {
            Result result = CheckRules();
            if ( result.IsSuccess && IsEmptyValue( KeyValue ) )
                result = SetDataValue( KeyColumns[0].Column, Database.NextKey( m_sTableName ) );
            if ( result.HasFailed )
                return result;
            if ( Database.Read( m_sTableName, (int)KeyValue ) != null )
                return new Result( DuplicateKeyCode, ResultSeverity.Error, LoadLocalString( "Component_ErrorDuplicateKey", m_sTableName, KeyValue.ToString() ) );
            return Store();
        }

        protected Result UpdateInternal()
        {
            if ( Database.Read( m_sTableName, (int)KeyValue ) == null )
                return NotFound();
            Result result = CheckRules();
            return result.IsSuccess ? Store() : result;
        }

        protected Result DeleteInternal()
        {
            return Database.Remove( m_sTableName, (int)KeyValue ) ? Result.Success : NotFound();
        }

        protected Result BeginTransaction( string name )
        {
            return Database.BeginTransaction( name );
        }

        protected Result CommitTransaction( string name )
        {
            return Database.CommitTransaction( name );
        }

        protected Result RollBackTransaction( string name )
        {
            return Database.RollBackTransaction( name );
        }

        /// <summary>
        /// The child cached for (moniker, column) while its key equals this record's value of the column; else a
        /// new component of that moniker, cached, with code 30: the caller stamps its number on it.
        /// </summary>
        protected Result GetChild( string moniker, string column, out IComponent child, bool create )
        {
            string slot = ChildSlot( moniker, column );
            if ( m_Children.TryGetValue( slot, out child ) && Equals( ((Component)child).KeyValue, GetDataValue( column ) ) )
                return Result.Success;
            child = null;
            if ( !create )
                return Result.Success;

            IEnhancedComponent made;
            Result result = ServerApplication.LoadPersonalizedComponent( moniker, this, out made );
            if ( result.HasFailed )
                return result;
            child = made;
            m_Children[slot] = made;
            return new Result( NewChildCode, ResultSeverity.Information, LoadLocalString( "Component_NewChild", moniker, column ) );
        }

        protected void SetChild( string moniker, string column, IComponent child )
        {
            m_Children[ChildSlot( moniker, column )] = child;
        }

        protected void RemoveChild( string moniker, string column )
        {
            m_Children.Remove( ChildSlot( moniker, column ) );
        }

        private static string ChildSlot( string moniker, string column )
        {
            return moniker + "|" + column;
        }

        private Result CheckRules()
        {
            Result result = CheckAllRequired();
            return result.IsSuccess ? CheckChildrenInDatabase() : result;
        }

        private Result Store()
        {
            Database.Write( m_sTableName, (int)KeyValue, UnderlyingDataStore );
            UnderlyingDataStore.ClearDirty();
            IsLoaded = true;
            IsValid = true;
            return Result.Success;
        }

        private Result NotFound()
        {
            return new Result( NotFoundCode, ResultSeverity.Error, LoadLocalString( "Component_ErrorNotFound", m_sTableName, Convert.ToString( KeyValue ) ) );
        }

        private Result InTransaction( string name, Func<Result> work )
        {
            Result result = BeginTransaction( name );
            if ( result.HasFailed )
                return result;
            try
            {
                result = work();
            }
            catch
            {
                RollBackTransaction( name );
                throw;
            }
            return result.IsSuccess ? CommitTransaction( name ) : result.Add( RollBackTransaction( name ) );
        }
    }

    /// <summary>
    /// The records of a table that its key selects: all of them while the key is empty.
    /// </summary>
    [Serializable]
    public abstract class EnhancedComponentCollection : Component
    {
        private readonly List<EnhancedComponent> m_Items = new List<EnhancedComponent>();

        protected EnhancedComponentCollection()
        {
        }

        protected EnhancedComponentCollection( SerializationInfo info, StreamingContext context ) : base( info, context )
        {
        }

        public int Count
        {
            get { return m_Items.Count; }
        }

        public EnhancedComponent this[ int index ]
        {
            get { return m_Items[index]; }
        }

        protected abstract string ChildMoniker { get; }

        /// <summary>
        /// Fills the collection with one child per stored row, in key order, or with the row of its key when that is set.
        /// </summary>
        public Result Load()
        {
            m_Items.Clear();
            object key = KeyValue;
            foreach ( int rowKey in Database.Keys( m_sTableName ) )
            {
                if ( !IsEmptyValue( key ) && !key.Equals( rowKey ) )
                    continue;
                IEnhancedComponent made;
                Result result = ServerApplication.LoadPersonalizedComponent( ChildMoniker, this, out made );
                if ( result.HasFailed )
                    return result;
                EnhancedComponent child = (EnhancedComponent)made;
                child.SetDataValue( child.KeyColumns[0].Column, rowKey );
                child.LoadByKey();
                m_Items.Add( child );
            }
            IsLoaded = true;
            IsValid = true;
            return Result.Success;
        }
    }
}
