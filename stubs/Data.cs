// Stand-in for the host framework (Hansen.Core.Data and the Hansen.DAS store): a small in-memory
// replacement written for this component's build and tests, not the real framework.
namespace Hansen.Core.Data
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A component's column storage, as the store holds it.
    /// </summary>
    public interface IComponentData
    {
        IComponentData Clone();

        /// <summary>
        /// Takes every value of source; the data is then clean.
        /// </summary>
        void CopyFrom( IComponentData source );

        bool IsDirty( string name );

        void ClearDirty();
    }

    /// <summary>
    /// Column storage with a null and a dirty flag per column; the derived class names the columns and copies them.
    /// </summary>
    public abstract class ComponentData<T> : IComponentData where T : ComponentData<T>, new()
    {
        private readonly bool[] m_Dirty;
        private readonly bool[] m_Null;

        protected ComponentData( int count )
        {
            m_Dirty = new bool[count];
            m_Null = new bool[count];
        }

        public abstract int GetColumnIndex( string name );

        protected abstract void Copy( T from, T to );

        public void SetDirty( string name )
        {
            m_Dirty[GetColumnIndex( name )] = true;
        }

        public void SetNull( string name )
        {
            m_Null[GetColumnIndex( name )] = true;
        }

        public void SetNotNull( string name )
        {
            m_Null[GetColumnIndex( name )] = false;
        }

        public bool IsDirty( string name )
        {
            return m_Dirty[GetColumnIndex( name )];
        }

        public void ClearDirty()
        {
            Array.Clear( m_Dirty );
        }

        public IComponentData Clone()
        {
            T copy = new T();
            copy.CopyFrom( this );
            return copy;
        }

        public void CopyFrom( IComponentData source )
        {
            T from = (T)source;
            Copy( from, (T)this );
            Array.Copy( from.m_Null, m_Null, m_Null.Length );
            ClearDirty();
        }
    }

    public enum TableType
    {
        Table
    }

    public class SchemaTable
    {
        public string Name;
        public string Owner;
        public string CommonID;
        public string ProductFamily;
        public bool HasNullRec;
        public string Moniker;
        public TableType TableType;
        public Dictionary<string, SchemaColumn> Columns = new Dictionary<string, SchemaColumn>();
        public List<string> PrimaryKeyColl = new List<string>();
    }

    public class SchemaColumn
    {
        public string Name;
        public string CommonID;
        public string DataType;
        public SchemaTable ParentObject;
        public int Length;
        public int UseSearchOrder;
        public int ShowSearchOrder;
        public string DefaultValue;
        public bool HasCheckConstraint;
        public string Key;
        public string RefTable;
        public string FKey;
        public string FKeyAsCommonID;
        public string FKeyColName;
    }

    /// <summary>
    /// A column of a table.
    /// </summary>
    public class DBRef
    {
        public DBRef( string table, string column )
        {
            Table = table;
            Column = column;
        }

        public string Table { get; }
        public string Column { get; }
    }

    public class CRelation
    {
        public string Name;
        public string FromProdFamAndTable;
        public string FromKey;
        public string ToProdFamAndTable;
        public string ToKey;
        public string CommonID;
    }

    /// <summary>
    /// Foreign key relations by key.
    /// </summary>
    public class RelationPool : Dictionary<string, CRelation>
    {
    }
}

namespace Hansen.DAS
{
    using System.Collections.Generic;
    using System.Linq;

    using Hansen.Core;
    using Hansen.Core.Data;
    using Hansen.Core.Localization;

    /// <summary>
    /// The in-memory database: one table of rows by integer key per table name, with named savepoints.
    /// A row is stored as a copy and never changed in place, so a savepoint only copies the tables' indexes.
    /// </summary>
    public static class Database
    {
        public const long SavePointOpenCode = 2011;
        public const long SavePointNotOpenCode = 2012;

        private static readonly object s_Sync = new object();
        private static readonly List<KeyValuePair<string, Dictionary<string, SortedDictionary<int, IComponentData>>>> s_SavePoints =
            new List<KeyValuePair<string, Dictionary<string, SortedDictionary<int, IComponentData>>>>();

        // The CRM table holds its null record, request 1, from the start.
        private static Dictionary<string, SortedDictionary<int, IComponentData>> s_Tables = new Dictionary<string, SortedDictionary<int, IComponentData>>
        {
            { Hansen.CRM.ServiceRequest.TableName, new SortedDictionary<int, IComponentData> { { 1, Hansen.CRM.ServiceRequest.NullRecord() } } }
        };

        /// <summary>
        /// A copy of the row, or null when no row has the key.
        /// </summary>
        public static IComponentData Read( string table, int key )
        {
            lock ( s_Sync )
            {
                IComponentData row;
                return Rows( table ).TryGetValue( key, out row ) ? row.Clone() : null;
            }
        }

        public static List<int> Keys( string table )
        {
            lock ( s_Sync )
            {
                return Rows( table ).Keys.ToList();
            }
        }

        public static int NextKey( string table )
        {
            lock ( s_Sync )
            {
                SortedDictionary<int, IComponentData> rows = Rows( table );
                return rows.Count == 0 ? 1 : rows.Keys.Last() + 1;
            }
        }

        /// <summary>
        /// Stores a copy of the row under the key.
        /// </summary>
        public static void Write( string table, int key, IComponentData row )
        {
            lock ( s_Sync )
            {
                Rows( table )[key] = row.Clone();
            }
        }

        public static bool Remove( string table, int key )
        {
            lock ( s_Sync )
            {
                return Rows( table ).Remove( key );
            }
        }

        /// <summary>
        /// Opens a savepoint; fails when one of that name is open.
        /// </summary>
        public static Result BeginTransaction( string name )
        {
            lock ( s_Sync )
            {
                if ( FindSavePoint( name ) >= 0 )
                    return new Result( SavePointOpenCode, ResultSeverity.Error, LocalStrings.Format( "Transaction_ErrorOpen", name ) );
                s_SavePoints.Add( new KeyValuePair<string, Dictionary<string, SortedDictionary<int, IComponentData>>>( name, CopyTables() ) );
                return Result.Success;
            }
        }

        /// <summary>
        /// Keeps what changed since the savepoint, and closes it with every savepoint opened after it.
        /// </summary>
        public static Result CommitTransaction( string name )
        {
            return CloseSavePoint( name, false );
        }

        /// <summary>
        /// Puts the store back as it was at the savepoint, and closes it with every savepoint opened after it.
        /// </summary>
        public static Result RollBackTransaction( string name )
        {
            return CloseSavePoint( name, true );
        }

        private static Result CloseSavePoint( string name, bool rollBack )
        {
            lock ( s_Sync )
            {
                int index = FindSavePoint( name );
                if ( index < 0 )
                    return new Result( SavePointNotOpenCode, ResultSeverity.Error, LocalStrings.Format( "Transaction_ErrorNotOpen", name ) );
                if ( rollBack )
                    s_Tables = s_SavePoints[index].Value;
                s_SavePoints.RemoveRange( index, s_SavePoints.Count - index );
                return Result.Success;
            }
        }

        private static int FindSavePoint( string name )
        {
            return s_SavePoints.FindIndex( savePoint => savePoint.Key == name );
        }

        private static Dictionary<string, SortedDictionary<int, IComponentData>> CopyTables()
        {
            return s_Tables.ToDictionary( table => table.Key, table => new SortedDictionary<int, IComponentData>( table.Value ) );
        }

        private static SortedDictionary<int, IComponentData> Rows( string table )
        {
            SortedDictionary<int, IComponentData> rows;
            if ( !s_Tables.TryGetValue( table, out rows ) )
            {
                rows = new SortedDictionary<int, IComponentData>();
                s_Tables.Add( table, rows );
            }
            return rows;
        }
    }
}
