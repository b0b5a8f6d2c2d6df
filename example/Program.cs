// The start: a short program that does the host's part for the additional-fields component. It makes the real
// classes through ServerApplication, as the application server does, and runs the component's jobs on the
// input of its command line. Every value it prints is read back from the components.
using System;
using System.IO;
using System.Runtime.Serialization;
using Hansen.Core;
using Hansen.Core.Data;
using Hansen.CRM;
using ObneVan.FENBELIO;

internal static class Program
{
    private static int Main( string[] args )
    {
        int servNo;
        // SERVNO 1 is refused because the CUSTPROB table already holds request 1 as its null
        // record. int.MaxValue is refused because step 5 links to servNo + 1, which would
        // overflow. With SERVNO 5, for example, the table holds requests 1 and 5, so step 5 links
        // to 6, a number no request has.
        if ( args.Length != 3 || !int.TryParse( args[1], out servNo ) || servNo < 2 || servNo == int.MaxValue )
        {
            Console.Error.WriteLine( "usage: dotnet run --project example -- CASENO SERVNO NEWCASENO" );
            Console.Error.WriteLine( "  SERVNO: the number of a service request to add, from 2 to 2147483646 (1 is the null request)" );
            // Exit code 2 marks a usage error, 1 a failed setup step and 0 a run that reached the
            // end.
            return 2;
        }

        // 1. A service request, then a record linked to it.
        IEnhancedComponent made;
        // The moniker is the class's full name, and a null parent makes the request a component
        // with no parent.
        Result result = ServerApplication.LoadPersonalizedComponent( "Hansen.CRM.ServiceRequest", null, out made );
        if ( result.HasFailed )
            return Failed( "make a service request", result );
        ServiceRequest request = (ServiceRequest)made;
        request.ServiceRequestNumber = servNo;
        // The key is set before Add, so the request is stored under the SERVNO given; a number
        // that is already stored fails with a duplicate key, and the run stops.
        result = request.Add();
        Print( "add service request " + request.ServiceRequestNumber, result );
        if ( result.HasFailed )
            return 1;

        // Starts as a success and is handed by ref to every GetInstanceFromParent call below.
        Result created = Result.Success;
        FENBELIO_Additional_Flds record = FENBELIO_Additional_FldsBase.GetInstanceFromParent( null, ref created );
        if ( created.HasFailed )
            return Failed( "make a record", created );
        record.CaseNumber = args[0];
        record.SERVNO = request;
        result = record.Add();
        Print( "add record", result );
        if ( result.HasFailed )
            return 1;
        // Read only after Add, because this program never sets the key before the record is added.
        int key = record.FENBELIO_Additional_FldsKey;
        Console.WriteLine( "  new key: " + key );

        // 2. A fresh component given only the key reads the record.
        SchemaTable table;
        // The schema is fetched once and serves both the column listing of step 2 and the schema
        // print of step 6.
        FENBELIO_Additional_FldsBase.GetSchemaTable( out table );
        FENBELIO_Additional_Flds read = FENBELIO_Additional_FldsBase.GetInstanceFromParent( null, ref created );
        read.FENBELIO_Additional_FldsKey = key;
        Console.WriteLine( "read record " + key + ":" );
        foreach ( string column in table.Columns.Keys )
            Console.WriteLine( "  " + column + " = " + read.GetDataValue( column ) );

        // 3. Update.
        read.CaseNumber = args[2];
        // Only read is changed and stored here; record still holds the case number from args[0].
        Print( "update case number to " + read.CaseNumber, read.Update() );

        // 4. The collection.
        FENBELIO_Additional_FldsCollection collection = FENBELIO_Additional_FldsCollectionBase.GetInstanceFromParent( null, ref created );
        Print( "load collection", collection.Load() );
        for ( int i = 0; i < collection.Count; i++ )
        {
            // The indexer gives an EnhancedComponent, so the cast is needed to reach the record's
            // own properties.
            FENBELIO_Additional_Flds item = (FENBELIO_Additional_Flds)collection[i];
            Console.WriteLine( "  key " + item.FENBELIO_Additional_FldsKey + ", case " + item.CaseNumber + ", SERVNO " + item.GetDataValue( "SERVNO" ) );
        }

        // 5. A record linked to a request that was never added is refused.
        FENBELIO_Additional_Flds refused = FENBELIO_Additional_FldsBase.GetInstanceFromParent( null, ref created );
        refused.CaseNumber = args[0];
        // The link is set by column name as a plain number, not as a ServiceRequest. With SERVNO 5
        // the store holds only requests 1 and 5, so this names 6. Print only reports the outcome,
        // so the run goes on to the next step either way.
        refused.SetDataValue( "SERVNO", servNo + 1 );
        Print( "add record linked to service request " + refused.GetDataValue( "SERVNO" ), refused.Add() );

        // 6. The schema and the foreign key relationships.
        Console.WriteLine( "table " + table.Owner + "." + table.Name + ", primary key " + string.Join( ", ", table.PrimaryKeyColl ) + ":" );
        foreach ( SchemaColumn column in table.Columns.Values )
        {
            // The references and default parts are added only when FKey or DefaultValue is not
            // empty, so a plain column prints as name, type and length.
            Console.WriteLine( "  " + column.Name + " " + column.DataType + "(" + column.Length + ")"
                + ( string.IsNullOrEmpty( column.FKey ) ? "" : " references " + column.FKey + "." + column.FKeyColName )
                + ( string.IsNullOrEmpty( column.DefaultValue ) ? "" : " default " + column.DefaultValue ) );
        }
        // Starts empty and is filled by GetFKRelationships through its ref parameter.
        RelationPool relations = new RelationPool();
        FENBELIO_Additional_FldsBase.GetFKRelationships( ref relations );
        foreach ( var relation in relations )
        {
            Console.WriteLine( "relation " + relation.Key + ": " + relation.Value.FromProdFamAndTable + "." + relation.Value.FromKey
                + " -> " + relation.Value.ToProdFamAndTable + "." + relation.Value.ToKey );
        }

        // 7. The record through its serialized form.
        DataContractSerializer serializer = new DataContractSerializer( typeof( FENBELIO_Additional_Flds ) );
        MemoryStream stream = new MemoryStream();
        serializer.WriteObject( stream, read );
        // Rewinds to the start; without this, ReadObject would begin at the end of what was just
        // written.
        stream.Position = 0;
        FENBELIO_Additional_Flds back = (FENBELIO_Additional_Flds)serializer.ReadObject( stream );
        Console.WriteLine( "serialized and rebuilt: key " + back.FENBELIO_Additional_FldsKey + ", case " + back.CaseNumber );

        // 8. Delete.
        Print( "delete record " + key, read.Delete() );
        // The same collection is loaded again so that the count reflects the delete.
        collection.Load();
        Console.WriteLine( "  records left: " + collection.Count );
        // Steps 2 to 8 only print their outcome, so the run returns 0 even when one of them
        // failed.
        return 0;
    }

    /// <summary>
    /// Prints the job with success or failed, then each message of the result except those with
    /// code 0, which is the bare success message that Result.Success carries.
    /// </summary>
    private static void Print( string job, Result result )
    {
        Console.WriteLine( job + ": " + ( result.IsSuccess ? "success" : "failed" ) );
        foreach ( ResultMessage message in result )
        {
            if ( message.Code != 0 )
                Console.WriteLine( "  " + message.Code + " " + message.Severity + ": " + message.Text );
        }
    }

    /// <summary>
    /// Prints the outcome and gives exit code 1, so that Main can write return Failed(...) in one
    /// line.
    /// </summary>
    private static int Failed( string job, Result result )
    {
        Print( job, result );
        return 1;
    }
}
