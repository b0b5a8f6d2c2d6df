// Stand-in for the host framework (Hansen.CRM): the service request that a record links to, on the
// in-memory CUSTPROB table; written for this component's build and tests, not the real product.
namespace Hansen.CRM
{
    using System;

    using Hansen.Core;
    using Hansen.Core.Business;
    using Hansen.Core.Data;

    public interface IServiceRequestBase
    {
        int ServiceRequestNumber { get; set; }
    }

    public interface IServiceRequest : IComponent
    {
        Result CheckInDatabase();

        bool IsEffective { get; }
    }

    /// <summary>
    /// A CRM service request: one row of CUSTPROB, keyed by SERVNO, with a flag that tells whether it is in effect.
    /// </summary>
    public class ServiceRequest : EnhancedComponent, IServiceRequest, IServiceRequestBase
    {
        public const string TableName = "CUSTPROB";

        public class ServiceRequestData : ComponentData<ServiceRequestData>
        {
            public int SERVNO;

            public bool EFFECTIVE;

            public ServiceRequestData() : base( 2 )
            {
            }

            public override int GetColumnIndex( string name )
            {
                switch ( name.ToUpper() )
                {
                    case "SERVNO":
                        return 0;
                    case "EFFECTIVE":
                        return 1;
                }
                return -1;
            }

            protected override void Copy( ServiceRequestData from, ServiceRequestData to )
            {
                to.SERVNO = from.SERVNO;
                to.EFFECTIVE = from.EFFECTIVE;
            }
        }

        private readonly ServiceRequestData m_Data = new ServiceRequestData();

        public ServiceRequest()
        {
            m_sTableName = TableName;
            KeyColumns.Add( new DBRef( m_sTableName, "SERVNO" ) );
            SetDefaultValues();
        }

        public int ServiceRequestNumber
        {
            get { return m_Data.SERVNO; }
            set { SetDataValue( "SERVNO", value ); }
        }

        public bool IsEffective
        {
            get { return (bool)GetDataValue( "EFFECTIVE" ); }
            set { SetDataValue( "EFFECTIVE", value ); }
        }

        public override IComponentData UnderlyingDataStore
        {
            get { return m_Data; }
        }

        public override string SystemLicense
        {
            get { return ""; }
        }

        /// <summary>
        /// Request 1, the null record that the table holds from the start.
        /// </summary>
        internal static IComponentData NullRecord()
        {
            ServiceRequestData data = new ServiceRequestData();
            data.SERVNO = 1;
            data.EFFECTIVE = true;
            return data;
        }

        public override object GetDataValue( string name )
        {
            switch ( name.ToUpper() )
            {
                case "SERVNO":
                    return m_Data.SERVNO;
                case "EFFECTIVE":
                    if ( CanAutoLoad( name ) )
                        LoadByKey();
                    return m_Data.EFFECTIVE;
            }
            return base.GetDataValue( name );
        }

        public override Result SetDataValue( string name, object value )
        {
            switch ( name.ToUpper() )
            {
                case "SERVNO":
                    if ( !( value is int ) )
                        return InvalidValue( name, "System.Int32", value );
                    if ( (int)value != m_Data.SERVNO )
                    {
                        m_Data.SetDirty( "SERVNO" );
                        IsValid = false;
                        IsLoaded = false;
                        m_Data.SERVNO = (int)value;
                        NotifyParent();
                        InternalOnPropertyChanged( "SERVNO", m_Data.SERVNO );
                    }
                    return Result.Success;
                case "EFFECTIVE":
                    if ( !( value is bool ) )
                        return InvalidValue( name, "System.Boolean", value );
                    if ( CanAutoLoad( name ) )
                        LoadByKey();
                    if ( (bool)value != m_Data.EFFECTIVE )
                    {
                        m_Data.SetDirty( "EFFECTIVE" );
                        m_Data.EFFECTIVE = (bool)value;
                        InternalOnPropertyChanged( "EFFECTIVE", m_Data.EFFECTIVE );
                    }
                    return Result.Success;
            }
            return base.SetDataValue( name, value );
        }

        public override void SetDefaultValues()
        {
            m_Data.SERVNO = NullDefault.IntDefault;
            m_Data.EFFECTIVE = true;
            base.SetDefaultValues();
        }

        protected override Result GetTheSchemaTable( out SchemaTable oTable )
        {
            oTable = new SchemaTable();
            oTable.Name = TableName;
            oTable.Owner = "CRM";
            oTable.Moniker = "Hansen.CRM.ServiceRequest";
            oTable.TableType = TableType.Table;
            oTable.PrimaryKeyColl.Add( "SERVNO" );
            oTable.Columns.Add( "SERVNO", new SchemaColumn { Name = "SERVNO", DataType = "I", Key = "PRIMARY", ParentObject = oTable } );
            oTable.Columns.Add( "EFFECTIVE", new SchemaColumn { Name = "EFFECTIVE", DataType = "B", ParentObject = oTable } );
            return Result.Success;
        }

        private Result InvalidValue( string name, string type, object value )
        {
            return new Result( 28011, ResultSeverity.Error, LoadLocalString( "Component_ErrorInvalidValue", name, type, Convert.ToString( value ) ) );
        }
    }
}
