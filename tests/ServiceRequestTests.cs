/*
 * Tests how a record's SERVNO link to a CRM service request is set, stored and checked on save.
 * AddedRequest creates a request through ServerApplication.LoadPersonalizedComponent by its type
 * name, sets whether it is effective and saves it, so the record links to a request that exists in
 * the store. The record side reuses the RecordTests helpers and compares the table's keys before
 * and after a refused save to show it left no row behind.
 */
using System.Collections.Generic;
using Hansen.Core;
using Hansen.Core.Business;
using Hansen.CRM;
using Hansen.DAS;
using Xunit;

namespace ObneVan.FENBELIO.Tests
{
    /// <summary>
    /// The link from a record to a CRM service request, and its check on save.
    /// </summary>
    public class ServiceRequestTests
    {
        /// <summary>
        /// Used as a request number that was never saved, so the check on save cannot find it.
        /// </summary>
        private const int NeverSaved = int.MaxValue;

        private static ServiceRequest AddedRequest( bool effective )
        {
            IEnhancedComponent made;
            Assert.True( ServerApplication.LoadPersonalizedComponent( "Hansen.CRM.ServiceRequest", null, out made ).IsSuccess );
            ServiceRequest request = (ServiceRequest)made;
            request.IsEffective = effective;
            Assert.True( request.Add().IsSuccess );
            return request;
        }

        [Fact]
        public void ARecordLinkedToASavedRequestIsSavedWithItsNumber()
        {
            ServiceRequest request = AddedRequest( true );
            FENBELIO_Additional_Flds record = RecordTests.NewRecord();
            record.CaseNumber = "C-LINKED";
            record.SERVNO = request;
            // Assigning a request object stores its number in the SERVNO column and keeps the same
            // object for the property getter.
            Assert.Equal( request.ServiceRequestNumber, record.GetDataValue( "SERVNO" ) );
            Assert.Same( request, record.SERVNO );
            Assert.True( record.Add().IsSuccess );
            int key = record.FENBELIO_Additional_FldsKey;
            Assert.Equal( request.ServiceRequestNumber, RecordTests.Read( key ).GetDataValue( "SERVNO" ) );

            ServiceRequest other = AddedRequest( true );
            FENBELIO_Additional_Flds relinked = RecordTests.Read( key );
            relinked.SERVNO = other;
            Assert.True( relinked.Update().IsSuccess );
            Assert.Equal( other.ServiceRequestNumber, RecordTests.Read( key ).GetDataValue( "SERVNO" ) );

            // A number set by name gives that request, not the one linked before.
            relinked.SetDataValue( "SERVNO", request.ServiceRequestNumber );
            Assert.Equal( request.ServiceRequestNumber, ((IServiceRequestBase)relinked.SERVNO).ServiceRequestNumber );
            relinked.SERVNO = null;
            // Clearing the link sets the column back to 1, the schema default.
            Assert.Equal( 1, relinked.GetDataValue( "SERVNO" ) );
        }

        [Fact]
        public void ASaveLinkedToARequestThatWasNeverSavedIsRefusedAndRolledBack()
        {
            List<int> before = Database.Keys( RecordTests.Table );
            FENBELIO_Additional_Flds record = RecordTests.NewRecord();
            record.CaseNumber = "C-UNKNOWN-REQUEST";
            // SetDataValue accepts the int; the refusal only comes when Add runs and fails with
            // the results AssertInvalidServno checks.
            record.SetDataValue( "SERVNO", NeverSaved );
            AssertInvalidServno( record.Add() );
            Assert.Equal( before, Database.Keys( RecordTests.Table ) );

            int key = RecordTests.Added( "C-VALID" ).FENBELIO_Additional_FldsKey;
            FENBELIO_Additional_Flds changed = RecordTests.Read( key );
            changed.SetDataValue( "SERVNO", NeverSaved );
            AssertInvalidServno( changed.Update() );
            // The failed update leaves the stored SERVNO at its earlier value of 1.
            Assert.Equal( 1, RecordTests.Read( key ).GetDataValue( "SERVNO" ) );
        }

        [Fact]
        public void AddOfARecordNewlyLinkedToARequestNotInEffectIsRefused()
        {
            List<int> before = Database.Keys( RecordTests.Table );
            FENBELIO_Additional_Flds record = RecordTests.NewRecord();
            record.SERVNO = AddedRequest( false );
            Result result = record.Add();
            // Linking a request added as not effective makes Add fail with 2029 at Critical
            // severity, and no row is added.
            Assert.Equal( 2029, result[0].Code );
            Assert.Equal( ResultSeverity.Critical, result[0].Severity );
            Assert.Equal( before, Database.Keys( RecordTests.Table ) );
        }

        private static void AssertInvalidServno( Result result )
        {
            Assert.True( result.HasFailed );
            Assert.Equal( FENBELIO_Additional_FldsErrors.INVALIDSERVNO, result[0].Code );
            Assert.Equal( ResultSeverity.Critical, result[0].Severity );
            Assert.Contains( "SERVNO", result[0].Text );
            // The result holds two entries: the invalid-SERVNO error first, then the not-found
            // code.
            Assert.Equal( EnhancedComponent.NotFoundCode, result[1].Code );
        }
    }
}
