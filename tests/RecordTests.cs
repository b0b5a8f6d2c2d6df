/*
 * Exercises one record type against the shared in-memory store: adding, reading back by key,
 * updating, deleting, refusing wrongly typed values, undoing saves that throw, and describing its
 * schema. The assembly attribute turns off parallel test runs, because every test class writes the
 * same table and several compare its full key list before and after a step. NewRecord makes a
 * component from a null parent, Read sets only its key so the values come from the store, and
 * Added saves a record with a case number. The other test classes reuse these helpers and the
 * Table name.
 */
using System;
using System.Collections.Generic;
using Hansen.Core;
using Hansen.Core.Business;
using Hansen.Core.Data;
using Hansen.DAS;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace ObneVan.FENBELIO.Tests
{
    /// <summary>
    /// The record's jobs, on the component as the host makes it. The tests share one in-memory store.
    /// </summary>
    public class RecordTests
    {
        internal const string Table = "FENBELIO_ADDITIONAL_FLDS";
        /// <summary>
        /// Used as a key with no row: reading it gives default values, and updating or deleting it
        /// fails with the not-found code.
        /// </summary>
        private const int MissingKey = int.MaxValue;

        internal static FENBELIO_Additional_Flds NewRecord()
        {
            Result result = Result.Success;
            FENBELIO_Additional_Flds record = FENBELIO_Additional_FldsBase.GetInstanceFromParent( null, ref result );
            Assert.True( result.IsSuccess );
            return record;
        }

        internal static FENBELIO_Additional_Flds Read( int key )
        {
            FENBELIO_Additional_Flds record = NewRecord();
            // No load call follows: the tests rely on the component fetching the row once only its
            // key is set.
            record.FENBELIO_Additional_FldsKey = key;
            return record;
        }

        internal static FENBELIO_Additional_Flds Added( string caseNumber )
        {
            FENBELIO_Additional_Flds record = NewRecord();
            record.CaseNumber = caseNumber;
            Assert.True( record.Add().IsSuccess );
            return record;
        }

        [Fact]
        public void AddGivesEachRecordTheNextFreeKeyAndStoresIt()
        {
            FENBELIO_Additional_Flds first = NewRecord();
            first.CaseNumber = "C-ADD";
            Result result = first.Add();
            FENBELIO_Additional_Flds second = Added( "C-ADD2" );

            Assert.True( result.IsSuccess );
            Assert.False( Component.IsEmptyValue( first.FENBELIO_Additional_FldsKey ) );
            // Keys are handed out one after another: if the first save got 41, the second gets 42,
            // since nothing else is added between the two saves.
            Assert.Equal( first.FENBELIO_Additional_FldsKey + 1, second.FENBELIO_Additional_FldsKey );
            // After Add the record counts as loaded and valid, and the saved column is no longer
            // marked dirty.
            Assert.True( first.IsLoaded && first.IsValid && !first.IsDirty( "CASENO" ) );
            Assert.Equal( "C-ADD", Read( first.FENBELIO_Additional_FldsKey ).CaseNumber );
        }

        [Fact]
        public void AFreshComponentGivenOnlyTheKeyReadsEveryColumnBack()
        {
            DateTime added = new DateTime( 2026, 3, 4, 5, 6, 7 );
            FENBELIO_Additional_Flds record = NewRecord();
            Assert.True( record.SetDataValue( "ADDBY", "alice" ).IsSuccess );
            Assert.True( record.SetDataValue( "ADDDTTM", added ).IsSuccess );
            Assert.True( record.SetDataValue( "CASENO", "C-READ" ).IsSuccess );
            Assert.True( record.SetDataValue( "MODBY", "bob" ).IsSuccess );
            Assert.True( record.SetDataValue( "MODDTTM", added.AddDays( 1 ) ).IsSuccess );
            Assert.True( record.Add().IsSuccess );

            FENBELIO_Additional_Flds read = Read( record.FENBELIO_Additional_FldsKey );
            Assert.Equal( "C-READ", read.CaseNumber );
            Assert.Equal( "alice", read.GetDataValue( "ADDBY" ) );
            Assert.Equal( added, read.GetDataValue( "ADDDTTM" ) );
            // Column names are matched regardless of case: the lower-case name reads the same
            // value as MODBY.
            Assert.Equal( "bob", read.GetDataValue( "modby" ) );
            Assert.Equal( added.AddDays( 1 ), read.GetDataValue( "MODDTTM" ) );
            // No request was linked: the record was saved with the null request.
            Assert.Equal( 1, read.GetDataValue( "SERVNO" ) );

            FENBELIO_Additional_Flds missing = Read( MissingKey );
            // A key with no row gives the NullDefault value of each column's type instead of
            // failing.
            Assert.Equal( NullDefault.StringDefault, missing.CaseNumber );
            Assert.Equal( NullDefault.DateTimeDefault, missing.GetDataValue( "ADDDTTM" ) );
            Assert.Equal( NullDefault.IntDefault, missing.GetDataValue( "SERVNO" ) );
        }

        [Fact]
        public void UpdateStoresTheChangesAndFailsForAKeyWithNoRow()
        {
            int key = Added( "C-OLD" ).FENBELIO_Additional_FldsKey;
            FENBELIO_Additional_Flds changed = Read( key );
            changed.CaseNumber = "C-NEW";
            changed.SetDataValue( "MODBY", "carol" );
            Assert.True( changed.Update().IsSuccess );
            Assert.Equal( "C-NEW", Read( key ).CaseNumber );
            Assert.Equal( "carol", Read( key ).GetDataValue( "MODBY" ) );

            FENBELIO_Additional_Flds missing = Read( MissingKey );
            missing.CaseNumber = "C-NOWHERE";
            Result result = missing.Update();
            Assert.True( result.HasFailed );
            // A failed update reports the not-found code first and writes nothing: reading the
            // same key still gives the default case number.
            Assert.Equal( EnhancedComponent.NotFoundCode, result[0].Code );
            Assert.Equal( NullDefault.StringDefault, Read( MissingKey ).CaseNumber );
        }

        [Fact]
        public void DeleteRemovesTheRowAndFailsForAKeyWithNoRow()
        {
            int key = Added( "C-DELETE" ).FENBELIO_Additional_FldsKey;
            Assert.True( Read( key ).Delete().IsSuccess );
            Assert.Equal( NullDefault.StringDefault, Read( key ).CaseNumber );

            // The key list is taken after the first delete, so the failing second delete can be
            // shown to change nothing.
            List<int> before = Database.Keys( Table );
            Result result = Read( key ).Delete();
            Assert.True( result.HasFailed );
            Assert.Equal( EnhancedComponent.NotFoundCode, result[0].Code );
            Assert.Equal( before, Database.Keys( Table ) );
        }

        [Fact]
        public void AValueOfTheWrongTypeIsRefusedAndAnEqualValueRaisesNoEvent()
        {
            FENBELIO_Additional_Flds record = NewRecord();
            List<string> events = new List<string>();
            // The handler records name=value for each change raised, so the list shows exactly how
            // many events fired.
            record.PropertyChanged += ( name, value ) => events.Add( name + "=" + value );
            Assert.True( record.SetDataValue( "MODBY", "bob" ).IsSuccess );
            // Setting the same value again succeeds but raises no event, which leaves one entry in
            // the list.
            Assert.True( record.SetDataValue( "MODBY", "bob" ).IsSuccess );
            Assert.Equal( new[] { "MODBY=bob" }, events );

            // Each row gives a column, a value of the wrong type and the type name the refusal
            // must mention. A string for an int and a double for an int are refused too, so values
            // are not converted.
            object[][] wrongValues =
            {
                new object[] { "ADDBY", 5, "System.String" },
                new object[] { "ADDDTTM", "yesterday", "System.DateTime" },
                new object[] { "CASENO", 6, "System.String" },
                new object[] { "FENBELIO_ADDITIONAL_FLDSKEY", "7", "System.Int32" },
                new object[] { "MODBY", 8, "System.String" },
                new object[] { "MODDTTM", 9, "System.DateTime" },
                new object[] { "SERVNO", 2.5, "System.Int32" }
            };
            foreach ( object[] wrong in wrongValues )
            {
                string column = (string)wrong[0];
                object before = record.GetDataValue( column );
                Result result = record.SetDataValue( column, wrong[1] );
                Assert.True( result.HasFailed );
                Assert.Equal( 28011, result[0].Code );
                Assert.Contains( column, result[0].Text );
                Assert.Contains( (string)wrong[2], result[0].Text );
                // The refusal text also contains the offered value as Convert.ToString renders it,
                // and the column keeps its earlier value.
                Assert.Contains( Convert.ToString( wrong[1] ), result[0].Text );
                Assert.Equal( before, record.GetDataValue( column ) );
            }
            // None of the refused values raised a PropertyChanged event.
            Assert.Single( events );
        }

        [Fact]
        public void ASaveThatThrowsOrCannotOpenItsSavepointLeavesTheStoreAsItWas()
        {
            List<int> before = Database.Keys( Table );
            FENBELIO_Additional_Flds throwing = NewRecord();
            throwing.CaseNumber = "C-THROW";
            // A handler that throws makes the save fail; the result carries the exception at Error
            // severity and the table keeps the keys it had before.
            throwing.PropertyChanged += ( name, value ) => throw new InvalidOperationException( "refused by " + name );
            Result result = throwing.Add();
            Assert.Equal( 2031, result[0].Code );
            Assert.Equal( ResultSeverity.Error, result[0].Severity );
            Assert.IsType<InvalidOperationException>( result[0].Exception );
            Assert.Equal( before, Database.Keys( Table ) );

            // The savepoint was closed by the rollback, so the next save can open it again.
            int key = Added( "C-KEPT" ).FENBELIO_Additional_FldsKey;
            FENBELIO_Additional_Flds updating = Read( key );
            updating.CaseNumber = "C-THROWN";
            updating.PropertyChanged += ( name, value ) => throw new InvalidOperationException( "refused by " + name );
            // Update reports its own code when the handler throws, and the stored case number
            // stays unchanged.
            Assert.Equal( 2032, updating.Update()[0].Code );
            Assert.Equal( "C-KEPT", Read( key ).CaseNumber );

            // Opening a savepoint under the name Add uses makes the Add below fail with
            // SavePointOpenCode before any key is assigned.
            const string AddSavePoint = "A_549181557844035_11";
            Assert.True( Database.BeginTransaction( AddSavePoint ).IsSuccess );
            try
            {
                FENBELIO_Additional_Flds blocked = NewRecord();
                blocked.CaseNumber = "C-BLOCKED";
                result = blocked.Add();
                Assert.Equal( Database.SavePointOpenCode, result[0].Code );
                // AddInternal never ran: the record got no key.
                Assert.Equal( NullDefault.IntDefault, blocked.FENBELIO_Additional_FldsKey );
            }
            finally
            {
                // Rolling back in finally keeps a failed assertion from leaving the savepoint open
                // and blocking later saves in other tests.
                Database.RollBackTransaction( AddSavePoint );
            }
        }

        [Fact]
        public void TheSchemaDescribesTheTableAndItsForeignKeyOnce()
        {
            SchemaTable table;
            SchemaTable collectionTable;
            Assert.True( FENBELIO_Additional_FldsBase.GetSchemaTable( out table ).IsSuccess );
            Assert.True( FENBELIO_Additional_FldsCollectionBase.GetSchemaTable( out collectionTable ).IsSuccess );
            // The record and the collection share one SchemaTable instance, not two equal copies.
            Assert.Same( table, collectionTable );
            // The assertion fixes the order of the columns as well as their names.
            Assert.Equal( new[] { "ADDBY", "ADDDTTM", "CASENO", "FENBELIO_ADDITIONAL_FLDSKEY", "MODBY", "MODDTTM", "SERVNO" }, table.Columns.Keys );
            Assert.Equal( new[] { "FENBELIO_ADDITIONAL_FLDSKEY" }, table.PrimaryKeyColl );
            Assert.Equal( "CRM.CUSTPROB", table.Columns["SERVNO"].FKey );
            // This default is why records saved without a linked request read back 1 in SERVNO.
            Assert.Equal( "1", table.Columns["SERVNO"].DefaultValue );

            RelationPool pool = new RelationPool();
            Assert.True( FENBELIO_Additional_FldsBase.GetFKRelationships( ref pool ).IsSuccess );
            // A second call on the same pool must not add a second entry: the pool still holds the
            // one relation from SERVNO to CRM.CUSTPROB.
            Assert.True( FENBELIO_Additional_FldsBase.GetFKRelationships( ref pool ).IsSuccess );
            CRelation relation = Assert.Single( pool ).Value;
            Assert.Equal( "CRM.CUSTPROB", relation.ToProdFamAndTable );
            Assert.Equal( "SERVNO", relation.FromKey );
        }
    }
}
