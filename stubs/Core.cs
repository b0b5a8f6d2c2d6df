// Stand-in for the host framework (Hansen.Core, its attributes and message texts): a small in-memory
// replacement written for this component's build and tests, not the real framework.
namespace Hansen.Core
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;

    using Hansen.Core.Business;
    using Hansen.Core.Localization;

    public enum ResultSeverity
    {
        Information,
        Error,
        Critical
    }

    /// <summary>
    /// One message of a <see cref="Result"/>: its code, its severity and its text or the exception it came from.
    /// </summary>
    public class ResultMessage
    {
        public ResultMessage( long code, ResultSeverity severity, string text, Exception exception )
        {
            Code = code;
            Severity = severity;
            Text = text;
            Exception = exception;
        }

        public long Code { get; }
        public ResultSeverity Severity { get; }
        public string Text { get; }
        public Exception Exception { get; }
    }

    /// <summary>
    /// The outcome of a call: a list of messages. A result with no Error or Critical message is a success.
    /// </summary>
    public class Result : IEnumerable<ResultMessage>
    {
        private readonly List<ResultMessage> m_Messages = new List<ResultMessage>();

        private Result()
        {
        }

        public Result( long code, ResultSeverity severity, string text )
        {
            m_Messages.Add( new ResultMessage( code, severity, text, null ) );
        }

        public Result( long code, ResultSeverity severity, Exception exception )
        {
            m_Messages.Add( new ResultMessage( code, severity, exception.Message, exception ) );
        }

        /// <summary>
        /// A new result whose one message has code 0.
        /// </summary>
        public static Result Success
        {
            get { return new Result( 0, ResultSeverity.Information, LocalStrings.Format( "Result_Success" ) ); }
        }

        public ResultMessage this[ int index ]
        {
            get { return m_Messages[index]; }
        }

        public int Count
        {
            get { return m_Messages.Count; }
        }

        public bool IsSuccess
        {
            get { return !m_Messages.Any( message => message.Severity >= ResultSeverity.Error ); }
        }

        public bool HasFailed
        {
            get { return !IsSuccess; }
        }

        /// <summary>
        /// Returns a result holding the messages of both; a success message gives way to real ones.
        /// </summary>
        public Result Add( Result other )
        {
            Result sum = new Result();
            sum.m_Messages.AddRange( m_Messages.Concat( other.m_Messages ).Where( message => message.Code != 0 ) );
            return sum.Count > 0 ? sum : Success;
        }

        public IEnumerator<ResultMessage> GetEnumerator()
        {
            return m_Messages.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// The values that stand for null in a column.
    /// </summary>
    public static class NullDefault
    {
        public const int IntDefault = int.MinValue;
        public const string StringDefault = "";
        public static readonly DateTime DateTimeDefault = new DateTime( 1753, 1, 1 );
    }

    public interface IComponent
    {
    }

    public interface IEnhancedComponent : IComponent
    {
    }

    public interface IReadOnlyComponent : IComponent
    {
        bool IsLoaded { get; }
    }

    /// <summary>
    /// The application server's side: makes components by moniker.
    /// </summary>
    public static class ServerApplication
    {
        public const long UnknownMonikerCode = 2001;
        public const long LicenceRefusedCode = 2002;

        /// <summary>
        /// Makes the class whose full name is the moniker, with parent as its parent. Its assembly, named after
        /// the moniker's namespace, is loaded when it is not loaded yet. A component that names a licence is
        /// refused: there is no licence server here.
        /// </summary>
        public static Result LoadPersonalizedComponent( string moniker, IComponent parent, out IEnhancedComponent component )
        {
            component = null;
            Type type = AppDomain.CurrentDomain.GetAssemblies()
                .Select( assembly => assembly.GetType( moniker ) ).FirstOrDefault( found => found != null );
            int lastDot = moniker.LastIndexOf( '.' );
            if ( type == null && lastDot > 0 )
            {
                try
                {
                    type = Assembly.Load( moniker.Substring( 0, lastDot ) ).GetType( moniker );
                }
                catch ( IOException )
                {
                }
            }
            if ( type == null || type.IsAbstract || !typeof( Component ).IsAssignableFrom( type ) )
            {
                return new Result( UnknownMonikerCode, ResultSeverity.Error, LocalStrings.Format( "Server_ErrorUnknownMoniker", moniker ) );
            }

            Component made = (Component)Activator.CreateInstance( type );
            if ( !string.IsNullOrEmpty( made.SystemLicense ) )
            {
                return new Result( LicenceRefusedCode, ResultSeverity.Error, LocalStrings.Format( "Server_ErrorLicence", moniker, made.SystemLicense ) );
            }
            made.Parent = parent;
            component = made;
            return Result.Success;
        }
    }
}

namespace Hansen.Core.Attributes
{
    using System;

    /// <summary>
    /// Marks how far a member is shown to clients.
    /// </summary>
    [AttributeUsage( AttributeTargets.Property )]
    public class ClientVisibility : Attribute
    {
        public enum VisibilityLevel
        {
            Internal,
            VisibilityEntity
        }

        public ClientVisibility( VisibilityLevel level )
        {
            Level = level;
        }

        public VisibilityLevel Level { get; }
    }
}

namespace Hansen.Core.Localization
{
    using System.Collections.Generic;

    /// <summary>
    /// The message texts, by id.
    /// </summary>
    public static class LocalStrings
    {
        private static readonly Dictionary<string, string> s_Texts = new Dictionary<string, string>
        {
            { "Result_Success", "Success." },
            { "Component_ErrorInvalidValue", "Column {0} takes a value of type {1}; '{2}' is not one." },
            { "Component_ErrorInvalidRecord", "The record that {0} names does not exist." },
            { "Component_ErrorNotEffective", "The record that {0} names is not in effect." },
            { "Component_ErrorUnknownColumn", "Table {0} has no column {1}." },
            { "Component_ErrorNotFound", "Table {0} has no row with key {1}." },
            { "Component_ErrorDuplicateKey", "Table {0} already has a row with key {1}." },
            { "Component_NewChild", "A new {0} was made for column {1}." },
            { "Transaction_ErrorOpen", "Savepoint {0} is already open." },
            { "Transaction_ErrorNotOpen", "Savepoint {0} is not open." },
            { "Server_ErrorUnknownMoniker", "No component has the moniker {0}." },
            { "Server_ErrorLicence", "{0} needs the licence {1}, and no licence server can grant it." }
        };

        /// <summary>
        /// The text of id, formatted with args.
        /// </summary>
        public static string Format( string id, params string[] args )
        {
            return string.Format( s_Texts[id], args );
        }
    }
}
