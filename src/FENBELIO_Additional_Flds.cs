/*
 * Runs the base component's add, delete and update steps, each inside its own transaction
 * savepoint, so a failed step is undone. Each method begins its savepoint and runs the matching
 * internal step. It commits when that step succeeds, or rolls back when it fails or throws, and
 * adds the rollback outcome to the returned result. If the savepoint cannot be begun, that failure
 * is returned and the internal step is not run.
 */
using System;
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
	[Serializable]
	public class FENBELIO_Additional_Flds : FENBELIO_Additional_FldsBase
	{
        #region Constants
        /// <summary>
        /// Each operation has its own savepoint name, so the begin, commit and rollback calls
        /// inside one method all refer to the same savepoint.
        /// </summary>
        private const string AddSavePoint = "A_549181557844035_11";
        private const string DeleteSavePoint = "D_549181557844035_11";
        private const string UpdateSavePoint = "U_549181557844035_11";
        #endregion

        #region Constructors
        public FENBELIO_Additional_Flds() : base() {}
        public FENBELIO_Additional_Flds(
				SerializationInfo info, StreamingContext context)
				: base(info, context) {}
        #endregion

        #region Public Methods
		public override Result Add()
		{
			Result result = Result.Success;

			result = BeginTransaction(AddSavePoint);
			if (result.IsSuccess)
			{
				try
				{
					// Do base activities
					result = AddInternal();

					if (result.IsSuccess)
					{
						// The commit result replaces the successful result of the internal step.
						result = CommitTransaction(AddSavePoint);
					}
					else
					{
						// Base Add failed
						result = result.Add(RollBackTransaction(AddSavePoint));
					}
				}
				catch(Exception e)
				{
					// An exception from the internal step or the commit ends up here: the
					// savepoint is rolled back and error 2031, carrying the exception, is added to
					// the result so far.
					result = result.Add(RollBackTransaction(AddSavePoint));
					result = result.Add(new Result(2031, ResultSeverity.Error, e));
				}
			}
			return result;
		}
        
		public override Result Delete()
		{
			Result result = Result.Success;

			result = BeginTransaction(DeleteSavePoint);
			if (result.IsSuccess)
			{
				try
				{
					// Do base activities
					result = DeleteInternal();

					if (result.IsSuccess)
					{
						result = CommitTransaction(DeleteSavePoint);
					}
					else
					{
						// Base Delete failed
						result = result.Add(RollBackTransaction(DeleteSavePoint));
					}
				}
				catch(Exception e)
				{
					// Same recovery as in Add, but the error code added after rollback is 2033.
					result = result.Add(RollBackTransaction(DeleteSavePoint));
					result = result.Add(new Result(2033, ResultSeverity.Error, e));
				}
			}
			return result;
		}
        
		public override Result Update()
		{
			Result result = Result.Success;

			result = BeginTransaction(UpdateSavePoint);
			if (result.IsSuccess)
			{
				try
				{
					// Do base activities
					result = UpdateInternal();

					if (result.IsSuccess)
					{
						result = CommitTransaction(UpdateSavePoint);
					}
					else
					{
						// Base Update failed
						result = result.Add(RollBackTransaction(UpdateSavePoint));
					}
				}
				catch(Exception e)
				{
					// Update adds code 2032 here.
					result = result.Add(RollBackTransaction(UpdateSavePoint));
					result = result.Add(new Result(2032, ResultSeverity.Error, e));
				}
			}
			return result;
		}
        #endregion
	}
}
