/*
 * Tests the record collection: loading it with no key, with a key set through the property and
 * with a key set by column name, refusing a key of the wrong type, and carrying a record and a
 * collection through DataContractSerializer and back. NewCollection builds each collection from a
 * null parent and fails the test unless creation succeeds. RoundTrip writes a component to a
 * memory stream and reads it back from the start. Records come from RecordTests.Added, so they
 * land in the same in-memory store the other test classes use.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Hansen.Core;
using Hansen.DAS;
using Xunit;

namespace ObneVan.FENBELIO.Tests
{
    /// <summary>
    /// Loading a collection of records, and rebuilding components from their serialized form.
    /// </summary>
    public class CollectionTests
    {
        private static FENBELIO_Additional_FldsCollection NewCollection()
        {
            Result result = Result.Success;
            // GetInstanceFromParent reports through the ref result, so it starts as Success and is
            // checked after the call.
            FENBELIO_Additional_FldsCollection collection = FENBELIO_Additional_FldsCollectionBase.GetInstanceFromParent( null, ref result );
            Assert.True( result.IsSuccess );
            return collection;
        }

        private static T RoundTrip<T>( T component )
        {
            DataContractSerializer serializer = new DataContractSerializer( typeof( T ) );
            MemoryStream stream = new MemoryStream();
            serializer.WriteObject( stream, component );
            // After WriteObject the stream sits at its end, so it must be rewound or ReadObject
            // would find nothing to read.
            stream.Position = 0;
            return (T)serializer.ReadObject( stream );
        }

        [Fact]
        public void LoadGivesEveryRecordInKeyOrderOrOnlyTheRecordOfItsKey()
        {
            FENBELIO_Additional_Flds first = RecordTests.Added( "C-FIRST" );
            FENBELIO_Additional_Flds second = RecordTests.Added( "C-SECOND" );

            FENBELIO_Additional_FldsCollection all = NewCollection();
            Assert.True( all.Load().IsSuccess );
            FENBELIO_Additional_Flds[] records = Enumerable.Range( 0, all.Count ).Select( i => (FENBELIO_Additional_Flds)all[i] ).ToArray();
            // The store is shared, so the loaded rows include records from other tests. The
            // comparison is against every key Database.Keys reports for the table, in the same
            // order, not just the two added here.
            Assert.Equal( Database.Keys( RecordTests.Table ), records.Select( record => record.FENBELIO_Additional_FldsKey ) );
            Assert.Equal( "C-SECOND", records.Single( record => record.FENBELIO_Additional_FldsKey == second.FENBELIO_Additional_FldsKey ).CaseNumber );

            FENBELIO_Additional_FldsCollection byProperty = NewCollection();
            // With a key set before Load, the collection loads only that one row.
            byProperty.FENBELIO_Additional_FldsKey = first.FENBELIO_Additional_FldsKey;
            Assert.True( byProperty.Load().IsSuccess );
            Assert.Equal( "C-FIRST", ((FENBELIO_Additional_Flds)Assert.Single( Enumerable.Range( 0, byProperty.Count ).Select( i => byProperty[i] ) )).CaseNumber );

            FENBELIO_Additional_FldsCollection byName = NewCollection();
            // Setting the key by column name has the same effect as the property: the loaded
            // collection holds exactly the second record.
            Assert.True( byName.SetDataValue( "FENBELIO_ADDITIONAL_FLDSKEY", second.FENBELIO_Additional_FldsKey ).IsSuccess );
            Assert.True( byName.Load().IsSuccess );
            Assert.Equal( 1, byName.Count );
            Assert.Equal( "C-SECOND", ((FENBELIO_Additional_Flds)byName[0]).CaseNumber );
        }

        [Fact]
        public void TheCollectionRefusesAKeyThatIsNotAnInt32()
        {
            FENBELIO_Additional_FldsCollection collection = NewCollection();
            collection.FENBELIO_Additional_FldsKey = 5;
            // The string "6" is refused even though it reads as a number, and the refusal leaves
            // the earlier key 5 in place.
            Result result = collection.SetDataValue( "FENBELIO_ADDITIONAL_FLDSKEY", "6" );
            Assert.True( result.HasFailed );
            Assert.Equal( 28011, result[0].Code );
            Assert.Contains( "System.Int32", result[0].Text );
            Assert.Equal( 5, collection.FENBELIO_Additional_FldsKey );
        }

        [Fact]
        public void ARecordAndACollectionComeBackFromTheirSerializedForm()
        {
            FENBELIO_Additional_Flds record = RecordTests.NewRecord();
            record.CaseNumber = "C-SENT";
            record.SetDataValue( "ADDBY", "alice" );
            record.SetDataValue( "ADDDTTM", new System.DateTime( 2026, 5, 6 ) );
            Assert.True( record.Add().IsSuccess );
            // A change not yet saved travels too: the values come from the stream, not the store.
            record.CaseNumber = "C-UNSAVED";

            FENBELIO_Additional_Flds back = RoundTrip( record );
            // Each of the seven schema columns is compared, so a column lost in serialization
            // would show as a mismatch.
            foreach ( string column in new[] { "ADDBY", "ADDDTTM", "CASENO", "FENBELIO_ADDITIONAL_FLDSKEY", "MODBY", "MODDTTM", "SERVNO" } )
                Assert.Equal( record.GetDataValue( column ), back.GetDataValue( column ) );
            Assert.Equal( "C-UNSAVED", back.CaseNumber );

            FENBELIO_Additional_FldsCollection collection = NewCollection();
            collection.FENBELIO_Additional_FldsKey = record.FENBELIO_Additional_FldsKey;
            // Only the key filter is compared for the collection; neither side is loaded.
            Assert.Equal( record.FENBELIO_Additional_FldsKey, RoundTrip( collection ).FENBELIO_Additional_FldsKey );
        }
    }
}
