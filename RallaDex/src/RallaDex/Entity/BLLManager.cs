/*
 * Wraps an IDataManager<T, TCondition> so that business-layer code can call data operations
 * without handling exceptions itself. Each public data method clears the recorded error with
 * ResetError, either directly or through the overload it calls, and forwards its arguments
 * unchanged to the same-named member of TDALManager. On an exception it stores the failure in
 * IsFail and RallaDexException and returns a fallback: null, an empty list, an empty DataTable, 0,
 * -1 or false. Write methods also turn a false result from the data manager into a
 * RallaDexException with ErrorCode.UnRowAffected. KeepConnection, Script, the transaction methods
 * and Dispose pass straight through without this error handling, and a derived class must assign
 * TDALManager before any member is used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RallaDex.Common;
using RallaDex.DBAccess;
using RallaDex.Logger;

namespace RallaDex.Entity
{
    /// <summary>
    /// 商务逻辑管理器
    /// </summary>
    public abstract class BLLManager<T, TCondition>
        : IBLLManager<T, TCondition>, IDisposable where T : EntityBase, new()
    {
        /// <summary>
        /// Message text for the UnRowAffected exception that both Insert overloads and both
        /// InsertRelationEntity overloads raise when the data manager returns false. It is a
        /// protected, writable field, so a derived class can replace the text, and every later
        /// failure then carries the new text.
        /// </summary>
        protected string ErrorInsert = "ErrorInsert";
        /// <summary>
        /// Message for the no-row case of every Update and UpdateRelationEntity overload, including
        /// the DataTable overload. Assigning it once changes the text for all of them.
        /// </summary>
        protected string ErrorUpdate = "ErrorUpdate";
        /// <summary>
        /// Message for the no-row case of every Delete and DeleteRelationEntity overload when the
        /// data manager returns false.
        /// </summary>
        protected string ErrorDelete = "ErrorDelete";
        protected string ErrorGetList = "ErrorGetList";
        /// <summary>
        /// The single data manager that all members forward to. Nothing in this class assigns it,
        /// so a derived class must set it through TDALManager first. If it stays null, the data
        /// methods record a NullReferenceException wrapped as ErrorCode.BllException and return
        /// their fallback. KeepConnection, Script, the transaction methods and Dispose instead let
        /// that exception reach the caller.
        /// </summary>
        private IDataManager<T, TCondition> _TDALManager;
        /// <summary>
        /// Failure flag for the most recent data call. In this class only ResetError, SetError,
        /// ThrowRallaDexException and ThrowException write it, and each of them also writes
        /// _RallaDexException in the same step.
        /// </summary>
        private bool _IsFail;
        /// <summary>
        /// Error of the most recent failed call. It is null after ResetError, so after any call
        /// that succeeded.
        /// </summary>
        private RallaDexException _RallaDexException;
        /// <summary>
        /// 获取或设置数据库连接保持状态，true：连接打开状态，false：连接关闭状态。
        /// </summary>
        public bool KeepConnection
        {
            // Reads the data manager's setting through the field with no try/catch and no
            // ResetError. An exception here reaches the caller directly, and the IsFail state of
            // the last data call is left unchanged.
            get { return _TDALManager.KeepConnection; }
            // The value lives only in the data manager, because this class keeps no copy. If
            // TDALManager is replaced, KeepConnection then reports whatever the new manager holds.
            set { _TDALManager.KeepConnection = value; }
        }

        /// <summary>
        /// 执行脚本编译器
        /// </summary>
        public ScriptQuery Script
        {
            // Reads through the TDALManager property rather than the field, but both read the same
            // field, so the result is the same. Like KeepConnection, it sits outside the
            // error-recording scheme, and a failure here throws to the caller.
            get { return TDALManager.Script; }
        }

        /// <summary>
        /// Every public member reads this property again on each call. Assigning a different
        /// manager between calls therefore sends later calls to it without touching the recorded
        /// error state.
        /// </summary>
        protected IDataManager<T, TCondition> TDALManager
        {
            get { return _TDALManager; }
            set { _TDALManager = value; }
        }

        /// <summary>
        /// Every public data method calls this first, so IsFail and RallaDexException describe only
        /// the most recent call. Reading them after a later call loses the earlier failure.
        /// </summary>
        protected void ResetError()
        {
            _IsFail = false;
            _RallaDexException = null;
        }

        /// <summary>
        /// This records the same state as ThrowRallaDexException. Subclasses can use it to flag a
        /// business-rule failure without going through the overridable path.
        /// </summary>
        protected void SetError(RallaDexException ex)
        {
            // Unlike ThrowException, nothing is logged here. SetError(null) leaves IsFail true
            // while RallaDexException reads null.
            _IsFail = true;
            _RallaDexException = ex;
        }
        /// <summary>
        /// 获取出错状态
        /// </summary>
        public bool IsFail
        {
            // The public methods return fallbacks instead of throwing, so this flag is the only
            // way to tell a failed call from a genuine empty or zero result. For example,
            // GetRecordCount returns 0 both for no matching rows and for a database error.
            get { return _IsFail; }
        }
        /// <summary>
        /// 获取出错实例
        /// </summary>
        public RallaDexException RallaDexException
        {
            // For a failed call this carries one of three codes. ErrorCode.UnRowAffected marks a
            // write that changed nothing, ErrorCode.BllException marks an unexpected exception,
            // and otherwise it holds whatever code the data manager put in its own
            // RallaDexException.
            get { return _RallaDexException; }
        }
        /// <summary>
        /// Only ThrowException logs. A RallaDexException raised by the data manager, or one raised
        /// here for zero affected rows, is recorded without a log entry.
        /// </summary>
        protected virtual void WriteExceptionMsg(string msg, Exception ex)
        {
            // Log.Error receives the exception message as text together with the exception itself.
            // An override changes only where or how the message is logged, because ThrowException
            // sets the error state after this returns.
            Log.Error(msg, ex);
        }
        /// <summary>
        /// Despite its name this never throws. It only records the error so the caller can read
        /// IsFail and RallaDexException after the call returns. An override that rethrows would
        /// change every public method of this class from returning a fallback value to propagating
        /// the failure.
        /// </summary>
        protected virtual void ThrowRallaDexException(RallaDexException ex)
        {
            _IsFail = true;
            _RallaDexException = ex;
        }

        /// <summary>
        /// Any exception that is not a RallaDexException is logged, then wrapped with
        /// ErrorCode.BllException and the original message. The original is kept as the inner
        /// exception, so callers only ever see a RallaDexException here.
        /// </summary>
        protected virtual void ThrowException(Exception ex)
        {
            // Logging runs before the state is set. If an override of WriteExceptionMsg throws,
            // the error is not recorded and the logging exception leaves the public data method
            // instead of the fallback value.
            WriteExceptionMsg(ex.Message, ex);
            _IsFail = true;
            // The same ex.Message serves as both the log text and the wrapper's message, so IsFail
            // readers and the log show identical text for one failure.
            _RallaDexException = new RallaDexException(ErrorCode.BllException, ex.Message, ex);
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        public virtual void Dispose()
        {
            // Error state is cleared before the data manager is disposed, so after Dispose returns
            // IsFail is false and RallaDexException is null.
            ResetError();
            // This call is not inside a try. If the data manager's Dispose throws, the exception
            // reaches the caller and GC.SuppressFinalize below does not run.
            this.TDALManager.Dispose();
            // Tells the runtime not to run a finalizer for this object. It does not affect how the
            // data manager itself is finalized.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The transaction calls go straight to the data manager with no ResetError and no
        /// try/catch, so a failure throws to the caller. IsFail still describes the last data call.
        /// The data calls made between BeginTrans and CommitTrans use the same TDALManager
        /// instance, so the caller checks IsFail after each one to decide between CommitTrans and
        /// RollBackTrans.
        /// </summary>
        public virtual void BeginTrans()
        {
            this.TDALManager.BeginTrans();
        }

        /// <summary>
        /// No data method here commits or rolls back on its own. A successful Insert or Update
        /// inside a transaction stays uncommitted until the caller calls this.
        /// </summary>
        public virtual void CommitTrans()
        {
            this.TDALManager.CommitTrans();
        }

        /// <summary>
        /// A data method that records an error does not call this, so the transaction stays open
        /// after a failed write until the caller rolls it back.
        /// </summary>
        public virtual void RollBackTrans()
        {
            this.TDALManager.RollBackTrans();
        }
        /// <summary>
        /// Both arrays go to the data manager unchanged. This class checks neither their lengths
        /// nor nulls, so a mismatch surfaces from the data manager as a recorded error with a null
        /// result.
        /// </summary>
        public virtual T GetSingle(string[] fieldNames, object[] fieldValues)
        {
            // Cleared before the try, so a successful lookup leaves IsFail false even when the
            // previous call failed.
            ResetError();
            try
            {
                // A null returned by the data manager on success looks the same to the caller as
                // the failure fallback below; only IsFail tells them apart.
                return this.TDALManager.GetSingle(fieldNames, fieldValues);
            }
            catch (RallaDexException devEx)
            {
                // The RallaDexException handler must come before the general one, because C#
                // rejects a catch that follows a more general catch for the same type. This order
                // also keeps the data manager's own codes from being rewrapped as BllException.
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                // Any other exception, such as a NullReferenceException from an unassigned
                // TDALManager, is logged and wrapped here.
                ThrowException(ex);
            }
            // Reached only after one of the handlers has run. T is constrained to EntityBase, a
            // class, so default(T) is null, and callers must check the result or IsFail before
            // using it.
            return default(T);
        }
        /// <summary>
        /// GetSingle("Code", 5) binds here rather than to GetSingle(params object[] ids). C#
        /// prefers an overload that applies in normal form to a params overload that needs
        /// expansion, so a two-part key made of a string and a value must be passed as an explicit
        /// object[] to reach the key overload.
        /// </summary>
        public virtual T GetSingle(string fieldName, object fieldValue)
        {
            ResetError();
            try
            {
                // The name and value go through as given. A null fieldValue is not checked here,
                // so its meaning is left to the data manager.
                return this.TDALManager.GetSingle(fieldName, fieldValue);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            // On failure the result is null, the same fallback as every GetSingle overload.
            return default(T);
        }
        /// <summary>
        /// The keys reach the data manager as one array. GetSingle(7) arrives here with ids = {7},
        /// and GetSingle() with no arguments also binds here with an empty array, since no other
        /// GetSingle overload takes zero arguments.
        /// </summary>
        public virtual T GetSingle(params object[] ids)
        {
            ResetError();
            try
            {
                // The array is passed on as is. Its length and order are not compared here with
                // anything the entity declares.
                return this.TDALManager.GetSingle(ids);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(T);
        }
        /// <summary>
        /// Adds a sort field and direction to the single-field lookup. Both are forwarded unchanged
        /// and are not validated against T's fields here.
        /// </summary>
        public virtual T GetSingle(string fieldName, object fieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            ResetError();
            try
            {
                // Any failure from an unknown sort field surfaces from the data manager and is
                // recorded like every other error.
                return this.TDALManager.GetSingle(fieldName, fieldValue, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(T);
        }
        /// <summary>
        /// This is the array form of the sorted lookup. GetSingle(names, values) without sort
        /// arguments binds to the first overload instead.
        /// </summary>
        public virtual T GetSingle(string[] fieldName, object[] fieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetSingle(fieldName, fieldValue, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(T);
        }

        /// <summary>
        /// Lets the caller choose the comparison instead of equality. The chosen
        /// ScriptQuery.CompareEnum value is forwarded untouched.
        /// </summary>
        public virtual T GetSingle(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetSingle(fieldName, fieldValue, compareEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(T);
        }
        /// <summary>
        /// This combines a comparison with a sort. It has the same error flow and null fallback as
        /// the other GetSingle overloads.
        /// </summary>
        public virtual T GetSingle(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetSingle(fieldName, fieldValue, compareEnum, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(T);
        }
        /// <summary>
        /// Fixes the comparison to ScriptQuery.CompareEnum.Equal and calls the next overload
        /// through virtual dispatch, so a derived override of the six-argument GetTopList also
        /// governs this one. It has no ResetError or try of its own, because the inner call
        /// provides both.
        /// </summary>
        public virtual List<T> GetTopList(int recordCount, string fieldName, object fieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            return GetTopList(recordCount, fieldName, fieldValue, ScriptQuery.CompareEnum.Equal, sortFieldName, sortEnum);
        }
        /// <summary>
        /// recordCount is forwarded unchanged. This class does not check for zero or negative
        /// counts, so their effect is decided by the data manager.
        /// </summary>
        public virtual List<T> GetTopList(int recordCount, string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            ResetError();
            try
            {
                return TDALManager.GetTopList(recordCount, fieldName, fieldValue, compareEnum, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            // On failure this is a new empty list, so callers can iterate without a null check. A
            // failed call and a query with no matches both yield zero items here.
            return new List<T>();
        }
        /// <summary>
        /// This is the multi-field form of GetTopList. It has no CompareEnum parameter, and it does
        /// not delegate to the other overloads.
        /// </summary>
        public virtual List<T> GetTopList(int recordCount, string[] fieldNames, object[] fieldValues, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            ResetError();
            try
            {
                return TDALManager.GetTopList(recordCount, fieldNames, fieldValues, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            // The empty list on failure matches the other list-returning methods.
            return new List<T>();
        }
        /// <summary>
        /// selectFieldNames is a params array. GetList("Name", sortEnum) with nothing after the
        /// enum binds to the two-argument GetList(string, SortEnum) instead, because the overload
        /// that needs no params expansion wins; adding one or more field names selects this one.
        /// </summary>
        public virtual List<T> GetList(string sortFieldName, ScriptQuery.SortEnum sortEnum, params string[] selectFieldNames)
        {
            ResetError();
            try
            {
                // An empty selectFieldNames array is forwarded as is, so what an empty selection
                // means is up to the data manager.
                return this.TDALManager.GetList(sortFieldName, sortEnum, selectFieldNames);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new List<T>();
        }
        /// <summary>
        /// This combines one condition, a comparison, a sort and a field selection. With no field
        /// names, it still binds here only if no shorter overload matches the five leading
        /// arguments; GetList(name, value, compareEnum, sortField, sortEnum) exactly matches the
        /// five-parameter overload below.
        /// </summary>
        public virtual List<T> GetList(string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compareEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum, params string[] selectFieldNames)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetList(conditionFieldName, conditionFieldValue, compareEnum, sortFieldName, sortEnum, selectFieldNames);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new List<T>();
        }
        /// <summary>
        /// Each GetList overload forwards to the data manager overload with the same parameter
        /// list, so the choice of overload here fixes the query shape there.
        /// </summary>
        public virtual List<T> GetList(string fieldName, object fieldValue)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetList(fieldName, fieldValue);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            // The fallback is an empty list, so "no rows" and "failed" look the same to the caller
            // until IsFail is read.
            return new List<T>();
        }
        /// <summary>
        /// This is the equality lookup with ordering. The sort name and direction go through
        /// unchanged.
        /// </summary>
        public virtual List<T> GetList(string fieldName, object fieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetList(fieldName, fieldValue, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new List<T>();
        }

        /// <summary>
        /// A comparison without ordering, so the row order is whatever the data manager produces.
        /// </summary>
        public virtual List<T> GetList(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetList(fieldName, fieldValue, compareEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new List<T>();
        }

        /// <summary>
        /// This has the same condition as the overload above plus ordering. Neither overload calls
        /// the other; each forwards on its own.
        /// </summary>
        public virtual List<T> GetList(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetList(fieldName, fieldValue, compareEnum, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new List<T>();
        }
        /// <summary>
        /// The arrays pass through unchecked, as in GetSingle(string[], object[]).
        /// </summary>
        public virtual List<T> GetList(string[] fieldNames, object[] fieldValues, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetList(fieldNames, fieldValues, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new List<T>();
        }
        /// <summary>
        /// This is the sort-only read of every row the data manager returns for T. A two-argument
        /// call with a string and a SortEnum lands here rather than on GetList(string, object),
        /// since the identity conversion to SortEnum beats boxing to object.
        /// </summary>
        public virtual List<T> GetList(string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetList(sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new List<T>();
        }
        /// <summary>
        /// TCondition has no constraint and is never inspected here. Any value the data manager's
        /// GetList accepts works, and a null condition is forwarded untouched.
        /// </summary>
        public virtual List<T> GetList(TCondition condition, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetList(condition, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new List<T>();
        }
        /// <summary>
        /// This is the parameterless full read. On failure the empty list gives no sign of the
        /// error apart from IsFail.
        /// </summary>
        public virtual List<T> GetList()
        {
            ResetError();
            try
            {
                return this.TDALManager.GetList();
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new List<T>();
        }
        /// <summary>
        /// This is the multi-field equality list without ordering.
        /// </summary>
        public virtual List<T> GetList(string[] fieldNames, object[] fieldValues)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetList(fieldNames, fieldValues);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new List<T>();
        }
        /// <summary>
        /// This is the condition-object list without ordering. It is a separate call to the data
        /// manager, not the sorted overload with defaults.
        /// </summary>
        public virtual List<T> GetList(TCondition condition)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetList(condition);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new List<T>();
        }
        /// <summary>
        /// Paging values go to the data manager as given, and nothing here checks page size or
        /// index. A failure returns an empty list just as a page past the end might, so IsFail
        /// separates the two.
        /// </summary>
        public virtual List<T> GetPageList(TCondition condition, Pagination pagination, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetPageList(condition, pagination, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new List<T>();
        }
        /// <summary>
        /// Pages every row of T with ordering and no condition.
        /// </summary>
        public virtual List<T> GetPageList(Pagination pagination, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetPageList(pagination, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new List<T>();
        }
        /// <summary>
        /// This is the page read with neither condition nor ordering.
        /// </summary>
        public virtual List<T> GetPageList(Pagination pagination)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetPageList(pagination);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new List<T>();
        }
        /// <summary>
        /// Has the same paging and condition as the first GetPageList, without ordering.
        /// </summary>
        public virtual List<T> GetPageList(TCondition condition, Pagination pagination)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetPageList(condition, pagination);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new List<T>();
        }

        /// <summary>
        /// A false return from the data manager means no row was affected. It is turned into a
        /// RallaDexException with ErrorCode.UnRowAffected and the ErrorInsert message, then caught
        /// by the next handler and recorded. The caller sees IsFail set rather than an exception.
        /// </summary>
        public virtual void Insert(T objEntity, params string[] exCludeFields)
        {
            ResetError();
            try
            {
                // The throw sits inside the try, so the no-row case travels through the same
                // handler as a RallaDexException from the data manager. To the caller the two
                // differ only in the error code.
                if (!this.TDALManager.Insert(objEntity, exCludeFields))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorInsert);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }
        /// <summary>
        /// Insert(entity) binds here and not to the params overload, because an overload that needs
        /// no params expansion is preferred. Insert(entity, "Id") selects the exclude-field
        /// overload.
        /// </summary>
        public virtual void Insert(T objEntity)
        {
            ResetError();
            try
            {
                // A false result becomes UnRowAffected with the ErrorInsert text, as in the
                // overload above.
                if (!this.TDALManager.Insert(objEntity))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorInsert);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }

        /// <summary>
        /// Updates objEntity under a condition made of two arrays, which are forwarded unchanged. A
        /// three-argument call with two arrays lands here rather than on the exclude-field overload
        /// below, because that overload would need params expansion.
        /// </summary>
        public virtual void Update(T objEntity, string[] conditionFieldNames, object[] conditionFieldValues)
        {
            ResetError();
            try
            {
                // A false result, for example when no row matched the condition, is reported as
                // UnRowAffected with ErrorUpdate.
                if (!this.TDALManager.Update(objEntity, conditionFieldNames, conditionFieldValues))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorUpdate);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }
        /// <summary>
        /// Update(entity, "Id", 5) binds here. Update(entity, "A", "B") also binds here, with "B"
        /// taken as the condition value, because a string converts to object and the normal form
        /// beats Update(T, params string[]). Excluding exactly two fields through that overload
        /// needs the names in a string[].
        /// </summary>
        public virtual void Update(T objEntity, string conditionFieldName, object conditionFieldValue)
        {
            ResetError();
            try
            {
                // The condition value is forwarded as an object with no type check.
                if (!this.TDALManager.Update(objEntity, conditionFieldName, conditionFieldValue))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorUpdate);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }

        /// <summary>
        /// This is reached only when at least one excluded field name follows the arrays or an
        /// explicit string[] is passed. With exactly three arguments, the three-parameter overload
        /// above is chosen.
        /// </summary>
        public virtual void Update(T objEntity, string[] conditionFieldNames, object[] conditionFieldValues, params string[] exCludeFields)
        {
            ResetError();
            try
            {
                // The exclusion list goes through as given, so an empty array excludes nothing
                // here.
                if (!this.TDALManager.Update(objEntity, conditionFieldNames, conditionFieldValues, exCludeFields))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorUpdate);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }
        /// <summary>
        /// This is the single-condition form with exclusions. It is chosen only when a fourth
        /// argument is present; otherwise Update(T, string, object) wins.
        /// </summary>
        public virtual void Update(T objEntity, string conditionFieldName, object conditionFieldValue, params string[] exCludeFields)
        {
            ResetError();
            try
            {
                if (!this.TDALManager.Update(objEntity, conditionFieldName, conditionFieldValue, exCludeFields))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorUpdate);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }
        /// <summary>
        /// This overload receives calls such as Update(entity, "A") or Update(entity, new[] { "A",
        /// "B" }). Update(entity) alone binds to the overload below, and Update(entity, "A", "B")
        /// binds to the condition overload.
        /// </summary>
        public virtual void Update(T objEntity, params string[] exCludeFields)
        {
            ResetError();
            try
            {
                // Without a condition argument, which row is updated is decided by the data
                // manager from objEntity itself.
                if (!this.TDALManager.Update(objEntity, exCludeFields))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorUpdate);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }
        /// <summary>
        /// This is the plain entity update. Its failure behavior matches the exclude-field
        /// overload.
        /// </summary>
        public virtual void Update(T objEntity)
        {
            ResetError();
            try
            {
                if (!this.TDALManager.Update(objEntity))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorUpdate);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }
        /// <summary>
        /// The whole table goes to the data manager in one call. A single false result raises one
        /// UnRowAffected error for the table, and nothing here reports which rows were affected.
        /// </summary>
        public virtual void Update(DataTable table)
        {
            ResetError();
            try
            {
                if (!this.TDALManager.Update(table))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorUpdate);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }
        /// <summary>
        /// Forwards fieldNames, fieldValues and the keys. Update(names, values, 1, 2) passes ids =
        /// {1, 2}. Passing two arrays after names and values binds to the four-array overload below
        /// instead, since that applies without params expansion.
        /// </summary>
        public virtual void Update(string[] fieldNames, object[] fieldValues, params object[] ids)
        {
            ResetError();
            try
            {
                // With no ids, the data manager receives an empty array.
                if (!this.TDALManager.Update(fieldNames, fieldValues, ids))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorUpdate);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }
        /// <summary>
        /// Update("Status", 0, 5) passes fieldName "Status", fieldValue 0 and ids = {5}.
        /// Update("Status", 0) with no ids also binds here, with an empty ids array.
        /// </summary>
        public virtual void Update(string fieldName, object fieldValue, params object[] ids)
        {
            ResetError();
            try
            {
                if (!this.TDALManager.Update(fieldName, fieldValue, ids))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorUpdate);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }
        /// <summary>
        /// Sets several fields under one condition with an explicit comparison. All five arguments
        /// go through unchanged.
        /// </summary>
        public virtual void Update(string[] fieldNames, object[] fieldValues, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compareEnum)
        {
            ResetError();
            try
            {
                if (!this.TDALManager.Update(fieldNames, fieldValues, conditionFieldName, conditionFieldValue, compareEnum))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorUpdate);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }
        /// <summary>
        /// The four-array form. A call with names, values and two more arrays binds here rather
        /// than to Update(string[], object[], params object[] ids).
        /// </summary>
        public virtual void Update(string[] fieldNames, object[] fieldValues, string[] conditionFieldName, object[] conditionFieldValue)
        {
            ResetError();
            try
            {
                // If the condition matches no rows and the data manager returns false, the caller
                // sees UnRowAffected rather than a silent no-op.
                if (!this.TDALManager.Update(fieldNames, fieldValues, conditionFieldName, conditionFieldValue))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorUpdate);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }

        /// <summary>
        /// Delete("Code", "X") binds to Delete(string, object), a field condition, rather than to
        /// this key overload, because that overload applies without params expansion. Delete(1, 2)
        /// has no such rival and reaches here with ids = {1, 2}.
        /// </summary>
        public virtual void Delete(params object[] ids)
        {
            ResetError();
            try
            {
                // Deleting keys that do not exist returns false from the data manager if it counts
                // affected rows, and that surfaces as UnRowAffected with ErrorDelete.
                if (!this.TDALManager.Delete(ids))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorDelete);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }
        /// <summary>
        /// Two arrays bind here rather than to Delete(params object[] ids), because this overload
        /// needs no params expansion.
        /// </summary>
        public virtual void Delete(string[] fieldNames, object[] fieldValues)
        {
            ResetError();
            try
            {
                if (!this.TDALManager.Delete(fieldNames, fieldValues))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorDelete);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }
        /// <summary>
        /// This is the single-field equality delete. A null fieldValue is forwarded as is.
        /// </summary>
        public virtual void Delete(string fieldName, object fieldValue)
        {
            ResetError();
            try
            {
                if (!this.TDALManager.Delete(fieldName, fieldValue))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorDelete);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }
        /// <summary>
        /// A comparison-based delete, so one call may remove many rows. The data manager's true or
        /// false result is all this method checks.
        /// </summary>
        public virtual void Delete(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum)
        {
            ResetError();
            try
            {
                if (!this.TDALManager.Delete(fieldName, fieldValue, compareEnum))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorDelete);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }

        /// <summary>
        /// -1 is the failure fallback. The data manager's result is returned unchanged, so only
        /// IsFail shows whether a -1 came from a failure.
        /// </summary>
        public virtual int GetMaxNext(string intTypeField)
        {
            ResetError();
            try
            {
                // intTypeField is forwarded without checking that it names an integer column.
                return this.TDALManager.GetMaxNext(intTypeField);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            // Returned only after a handler has recorded the error.
            return -1;
        }

        /// <summary>
        /// On failure this returns default(TResult), which is 0 for a numeric TResult such as int
        /// or decimal and null for string. A zero maximum and a failure therefore look alike
        /// without IsFail.
        /// </summary>
        public virtual TResult GetMaxValue<TResult>(string fieldName) where TResult : IConvertible
        {
            ResetError();
            try
            {
                return this.TDALManager.GetMaxValue<TResult>(fieldName);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TResult);
        }

        /// <summary>
        /// This is the conditional maximum with an explicit comparison. Its fallback is the same
        /// default(TResult).
        /// </summary>
        public virtual TResult GetMaxValue<TResult>(string fieldName, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compEnum) where TResult : IConvertible
        {
            ResetError();
            try
            {
                return this.TDALManager.GetMaxValue<TResult>(fieldName, conditionFieldName, conditionFieldValue, compEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TResult);
        }

        /// <summary>
        /// Has the same condition as above with no CompareEnum; the data manager receives three
        /// arguments.
        /// </summary>
        public virtual TResult GetMaxValue<TResult>(string fieldName, string conditionFieldName, object conditionFieldValue) where TResult : IConvertible
        {
            ResetError();
            try
            {
                return this.TDALManager.GetMaxValue<TResult>(fieldName, conditionFieldName, conditionFieldValue);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TResult);
        }

        /// <summary>
        /// This is the multi-field condition form of GetMaxValue.
        /// </summary>
        public virtual TResult GetMaxValue<TResult>(string fieldName, string[] conditionFieldNames, object[] conditionFieldValues) where TResult : IConvertible
        {
            ResetError();
            try
            {
                return this.TDALManager.GetMaxValue<TResult>(fieldName, conditionFieldNames, conditionFieldValues);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TResult);
        }

        /// <summary>
        /// 0 on failure, the same value as a successful count of no rows; IsFail separates the two.
        /// </summary>
        public virtual int GetRecordCount(string fieldName, object fieldValue)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRecordCount(fieldName, fieldValue);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return 0;
        }

        /// <summary>
        /// This counts with a comparison. The fallback is again 0.
        /// </summary>
        public virtual int GetRecordCount(string fieldName, object fieldValue, ScriptQuery.CompareEnum compEnum)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRecordCount(fieldName, fieldValue, compEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return 0;
        }

        /// <summary>
        /// The multi-field count. Arrays go through unchecked.
        /// </summary>
        public virtual int GetRecordCount(string[] fieldNames, object[] fieldValues)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRecordCount(fieldNames, fieldValues);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return 0;
        }

        /// <summary>
        /// On failure this is a fresh DataTable with no columns and no rows. Code that reads
        /// columns from the result finds none after a failed call.
        /// </summary>
        public virtual DataTable GetTable()
        {
            ResetError();
            try
            {
                return this.TDALManager.GetTable();
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new DataTable();
        }

        /// <summary>
        /// This table is filtered by the condition object. TCondition is forwarded without
        /// inspection.
        /// </summary>
        public virtual DataTable GetTable(TCondition condition)
        {
            ResetError();
            try
            {
                return TDALManager.GetTable(condition);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new DataTable();
        }
        /// <summary>
        /// Adds ordering to the condition-object table.
        /// </summary>
        public virtual DataTable GetTable(TCondition condition, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            ResetError();
            try
            {
                return TDALManager.GetTable(condition, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new DataTable();
        }
        /// <summary>
        /// This is the paged table read. Paging values are not checked here.
        /// </summary>
        public virtual DataTable GetPageTable(TCondition condition, Pagination pagination)
        {
            ResetError();
            try
            {
                return TDALManager.GetPageTable(condition, pagination);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new DataTable();
        }
        /// <summary>
        /// Has the same paging and condition as above, with ordering.
        /// </summary>
        public virtual DataTable GetPageTable(TCondition condition, Pagination pagination, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            ResetError();
            try
            {
                return TDALManager.GetPageTable(condition, pagination, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new DataTable();
        }
        /// <summary>
        /// Pages every row of T into a table, without condition or ordering.
        /// </summary>
        public virtual DataTable GetPageTable(Pagination pagination)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetPageTable(pagination);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new DataTable();
        }
        /// <summary>
        /// This is the table page with ordering and no condition.
        /// </summary>
        public virtual DataTable GetPageTable(Pagination pagination, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetPageTable(pagination, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new DataTable();
        }
        /// <summary>
        /// false on failure reads the same as "not present". Code that inserts whenever this
        /// returns false should also look at IsFail to tell a failed check from a real absence.
        /// </summary>
        public virtual bool IsExists(string fieldName, object fieldValue)
        {
            ResetError();
            try
            {
                return this.TDALManager.IsExists(fieldName, fieldValue);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return false;
        }
        /// <summary>
        /// This existence check uses a comparison. It has the same false fallback.
        /// </summary>
        public virtual bool IsExists(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum)
        {
            ResetError();
            try
            {
                return this.TDALManager.IsExists(fieldName, fieldValue, compareEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return false;
        }
        /// <summary>
        /// This is the multi-field existence check.
        /// </summary>
        public virtual bool IsExists(string[] fieldNames, object[] fieldValues)
        {
            ResetError();
            try
            {
                return this.TDALManager.IsExists(fieldNames, fieldValues);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return false;
        }
        /// <summary>
        /// ids is a params array. CheckRecord("Code", "X") arrives with an empty ids array, and
        /// CheckRecord("Code", "X", 7) with ids = {7}. The result comes from the data manager, and
        /// on failure it is false.
        /// </summary>
        public virtual bool CheckRecord(string fieldName, object fieldValue, params object[] ids)
        {
            ResetError();
            try
            {
                return this.TDALManager.CheckRecord(fieldName, fieldValue, ids);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return false;
        }
        /// <summary>
        /// Adds a comparison before the keys. The data manager decides how the comparison and the
        /// ids combine.
        /// </summary>
        public virtual bool CheckRecord(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum, params object[] ids)
        {
            ResetError();
            try
            {
                return this.TDALManager.CheckRecord(fieldName, fieldValue, compareEnum, ids);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return false;
        }

        /// <summary>
        /// This is the single-field equality table. The empty-table fallback matches the other
        /// GetTable overloads.
        /// </summary>
        public virtual DataTable GetTable(string fieldName, object fieldValue)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetTable(fieldName, fieldValue);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new DataTable();
        }
        /// <summary>
        /// Adds ordering to the single-field table read.
        /// </summary>
        public virtual DataTable GetTable(string fieldName, object fieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetTable(fieldName, fieldValue, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new DataTable();
        }
        /// <summary>
        /// This table read uses a comparison and no ordering.
        /// </summary>
        public virtual DataTable GetTable(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetTable(fieldName, fieldValue, compareEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new DataTable();
        }
        /// <summary>
        /// Has a comparison and ordering. All five arguments go through unchanged.
        /// </summary>
        public virtual DataTable GetTable(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetTable(fieldName, fieldValue, compareEnum, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new DataTable();
        }
        /// <summary>
        /// This is the multi-field table with ordering.
        /// </summary>
        public virtual DataTable GetTable(string[] fieldNames, object[] fieldValues, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetTable(fieldNames, fieldValues, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new DataTable();
        }
        /// <summary>
        /// Reads every row of T into a table in the given order. It is chosen over GetTable(string,
        /// object) for a string and a SortEnum, as with GetList.
        /// </summary>
        public virtual DataTable GetTable(string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetTable(sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new DataTable();
        }
        /// <summary>
        /// This is the multi-field table without ordering.
        /// </summary>
        public virtual DataTable GetTable(string[] fieldNames, object[] fieldValues)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetTable(fieldNames, fieldValues);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new DataTable();
        }

        /// <summary>
        /// Reads one value through the data manager. default(TResult) is returned on failure, so a
        /// real 0 or null value and a failure look alike without IsFail.
        /// </summary>
        public virtual TResult GetScalar<TResult>(string fieldName, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compEnum) where TResult : IConvertible
        {
            ResetError();
            try
            {
                return this.TDALManager.GetScalar<TResult>(fieldName, conditionFieldName, conditionFieldValue, compEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TResult);
        }
        /// <summary>
        /// Has the same lookup without a CompareEnum, and the same default(TResult) fallback.
        /// </summary>
        public virtual TResult GetScalar<TResult>(string fieldName, string conditionFieldName, object conditionFieldValue) where TResult : IConvertible
        {
            ResetError();
            try
            {
                return this.TDALManager.GetScalar<TResult>(fieldName, conditionFieldName, conditionFieldValue);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TResult);
        }

        /// <summary>
        /// This is the multi-field condition form of GetScalar.
        /// </summary>
        public virtual TResult GetScalar<TResult>(string fieldName, string[] conditionFieldNames, object[] conditionFieldValues) where TResult : IConvertible
        {
            ResetError();
            try
            {
                return this.TDALManager.GetScalar<TResult>(fieldName, conditionFieldNames, conditionFieldValues);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TResult);
        }

        /// <summary>
        /// TRelation is a second entity type chosen per call. It carries the same EntityBase and
        /// new() constraints as T, so default(TRelation) is null on failure.
        /// </summary>
        public virtual TRelation GetRelationSingle<TRelation>(string relationKeyName, object relationKeyValue) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationSingle<TRelation>(relationKeyName, relationKeyValue);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TRelation);
        }

        /// <summary>
        /// This is the multi-key relation lookup. Arrays go through unchecked.
        /// </summary>
        public virtual TRelation GetRelationSingle<TRelation>(string[] relationKeyNames, object[] relationKeyValues) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationSingle<TRelation>(relationKeyNames, relationKeyValues);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TRelation);
        }

        /// <summary>
        /// Adds a table name in front. GetRelationSingle&lt;X&gt;("t", "k", 5) binds here, since an
        /// int value cannot convert to CompareEnum.
        /// </summary>
        public virtual TRelation GetRelationSingle<TRelation>(string tableName, string relationKeyName, object relationKeyValue) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationSingle<TRelation>(tableName, relationKeyName, relationKeyValue);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TRelation);
        }

        /// <summary>
        /// This combines a table name with multiple keys.
        /// </summary>
        public virtual TRelation GetRelationSingle<TRelation>(string tableName, string[] relationKeyNames, object[] relationKeyValues) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationSingle<TRelation>(tableName, relationKeyNames, relationKeyValues);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TRelation);
        }

        /// <summary>
        /// This is the relation list. On failure it returns an empty List&lt;TRelation&gt;,
        /// matching the list fallback for T.
        /// </summary>
        public virtual List<TRelation> GetRelationList<TRelation>(string relationKeyName, object relationKeyValue) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationList<TRelation>(relationKeyName, relationKeyValue);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new List<TRelation>();
        }

        /// <summary>
        /// This is the multi-key relation list.
        /// </summary>
        public virtual List<TRelation> GetRelationList<TRelation>(string[] relationKeyNames, object[] relationKeyValues) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationList<TRelation>(relationKeyNames, relationKeyValues);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new List<TRelation>();
        }
        /// <summary>
        /// This is the relation list with a comparison. With a string value, a call with a
        /// CompareEnum third argument matches this overload and the table-name overload equally
        /// well, and C# reports it as ambiguous; casting the value to object selects this one.
        /// </summary>
        public virtual List<TRelation> GetRelationList<TRelation>(string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum compEnum) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationList<TRelation>(relationKeyName, relationKeyValue, compEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new List<TRelation>();
        }
        /// <summary>
        /// Adds ordering to the single-key relation list.
        /// </summary>
        public virtual List<TRelation> GetRelationList<TRelation>(string relationKeyName, object relationKeyValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationList<TRelation>(relationKeyName, relationKeyValue, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new List<TRelation>();
        }


        /// <summary>
        /// Has a table name, a key and ordering. All five arguments are forwarded unchanged.
        /// </summary>
        public virtual List<TRelation> GetRelationList<TRelation>(string tableName, string relationKeyName, object relationKeyValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationList<TRelation>(tableName, relationKeyName, relationKeyValue, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new List<TRelation>();
        }
        /// <summary>
        /// This is the multi-key relation list with ordering.
        /// </summary>
        public virtual List<TRelation> GetRelationList<TRelation>(string[] relationKeyNames, object[] relationKeyValues, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationList<TRelation>(relationKeyNames, relationKeyValues, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new List<TRelation>();
        }

        /// <summary>
        /// Has a table name, multiple keys and ordering.
        /// </summary>
        public virtual List<TRelation> GetRelationList<TRelation>(string tableName, string[] relationKeyNames, object[] relationKeyValues, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationList<TRelation>(tableName, relationKeyNames, relationKeyValues, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new List<TRelation>();
        }
        /// <summary>
        /// Has a comparison and ordering, without a table name.
        /// </summary>
        public virtual List<TRelation> GetRelationList<TRelation>(string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum compEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationList<TRelation>(relationKeyName, relationKeyValue, compEnum, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new List<TRelation>();
        }


        /// <summary>
        /// This is the longest relation-list form: table, key, comparison and ordering.
        /// </summary>
        public virtual List<TRelation> GetRelationList<TRelation>(string tableName, string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum compEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationList<TRelation>(tableName, relationKeyName, relationKeyValue, compEnum, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new List<TRelation>();
        }

        /// <summary>
        /// Has a table name and key, with no comparison or ordering.
        /// </summary>
        public virtual List<TRelation> GetRelationList<TRelation>(string tableName, string relationKeyName, object relationKeyValue) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationList<TRelation>(tableName, relationKeyName, relationKeyValue);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new List<TRelation>();
        }

        /// <summary>
        /// Has a table name and multiple keys.
        /// </summary>
        public virtual List<TRelation> GetRelationList<TRelation>(string tableName, string[] relationKeyNames, object[] relationKeyValues) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationList<TRelation>(tableName, relationKeyNames, relationKeyValues);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new List<TRelation>();
        }

        /// <summary>
        /// Has a table name, a key and a comparison.
        /// </summary>
        public virtual List<TRelation> GetRelationList<TRelation>(string tableName, string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum compEnum) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationList<TRelation>(tableName, relationKeyName, relationKeyValue, compEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new List<TRelation>();
        }
        /// <summary>
        /// TRelation is inferred from the argument, so no type argument is needed. The no-row case
        /// reuses ErrorInsert, so IsFail readers cannot tell this failure from an Insert failure by
        /// the message alone.
        /// </summary>
        public virtual void InsertRelationEntity<TRelation>(TRelation relationEntity, params string[] exCludeFields) where TRelation : EntityBase
        {
            ResetError();
            try
            {
                if (!this.TDALManager.InsertRelationEntity(relationEntity, exCludeFields))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorInsert);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }

        /// <summary>
        /// InsertRelationEntity(entity) binds here rather than to the params overload, for the same
        /// reason as Insert(entity).
        /// </summary>
        public virtual void InsertRelationEntity<TRelation>(TRelation relationEntity) where TRelation : EntityBase
        {
            ResetError();
            try
            {
                if (!this.TDALManager.InsertRelationEntity(relationEntity))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorInsert);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }

        /// <summary>
        /// Exclusions go through as given. The no-row case reports ErrorUpdate.
        /// </summary>
        public virtual void UpdateRelationEntity<TRelation>(TRelation relationEntity, params string[] exCludeFields) where TRelation : EntityBase
        {
            ResetError();
            try
            {
                if (!this.TDALManager.UpdateRelationEntity(relationEntity, exCludeFields))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorUpdate);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }


        /// <summary>
        /// This is the plain relation update, with the same error flow as Update(T).
        /// </summary>
        public virtual void UpdateRelationEntity<TRelation>(TRelation relationEntity) where TRelation : EntityBase
        {
            ResetError();
            try
            {
                if (!this.TDALManager.UpdateRelationEntity(relationEntity))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorUpdate);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }


        /// <summary>
        /// TRelation cannot be inferred from strings and objects, so callers name it explicitly.
        /// For example, UpdateRelationEntity&lt;X&gt;("State", 1, "Id", 9) forwards those four
        /// values.
        /// </summary>
        public virtual void UpdateRelationEntity<TRelation>(string fieldName, object fieldValue, string relationKeyName, object relationKeyValue) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                if (!this.TDALManager.UpdateRelationEntity<TRelation>(fieldName, fieldValue, relationKeyName, relationKeyValue))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorUpdate);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }

        /// <summary>
        /// Sets several fields on the relation rows selected by one key.
        /// </summary>
        public virtual void UpdateRelationEntity<TRelation>(string[] fieldNames, object[] fieldValues, string relationKeyName, object relationKeyValue) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                if (!this.TDALManager.UpdateRelationEntity<TRelation>(fieldNames, fieldValues, relationKeyName, relationKeyValue))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorUpdate);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }

        /// <summary>
        /// Sets one field on the rows selected by several keys.
        /// </summary>
        public virtual void UpdateRelationEntity<TRelation>(string fieldName, object fieldValue, string[] relationKeyNames, object[] relationKeyValues) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                if (!this.TDALManager.UpdateRelationEntity<TRelation>(fieldName, fieldValue, relationKeyNames, relationKeyValues))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorUpdate);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }


        /// <summary>
        /// This is the array form on both sides. All four arrays go through unchecked.
        /// </summary>
        public virtual void UpdateRelationEntity<TRelation>(string[] fieldNames, object[] fieldValues, string[] relationKeyNames, object[] relationKeyValues) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                if (!this.TDALManager.UpdateRelationEntity<TRelation>(fieldNames, fieldValues, relationKeyNames, relationKeyValues))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorUpdate);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }

        /// <summary>
        /// This non-generic form names the table as a string instead of using TRelation. Its no-row
        /// handling is the same.
        /// </summary>
        public virtual void UpdateRelationEntity(string tableName, string fieldName, object fieldValue, string relationKeyName, object relationKeyValue)
        {
            ResetError();
            try
            {
                if (!this.TDALManager.UpdateRelationEntity(tableName, fieldName, fieldValue, relationKeyName, relationKeyValue))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorUpdate);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }

        /// <summary>
        /// Sets several fields in the named table by one key.
        /// </summary>
        public virtual void UpdateRelationEntity(string tableName, string[] fieldNames, object[] fieldValues, string relationKeyName, object relationKeyValue)
        {
            ResetError();
            try
            {
                if (!this.TDALManager.UpdateRelationEntity(tableName, fieldNames, fieldValues, relationKeyName, relationKeyValue))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorUpdate);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }

        /// <summary>
        /// Sets one field in the named table by several keys.
        /// </summary>
        public virtual void UpdateRelationEntity(string tableName, string fieldName, object fieldValue, string[] relationKeyNames, object[] relationKeyValues)
        {
            ResetError();
            try
            {
                if (!this.TDALManager.UpdateRelationEntity(tableName, fieldName, fieldValue, relationKeyNames, relationKeyValues))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorUpdate);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }

        /// <summary>
        /// This is the table-named, all-array update.
        /// </summary>
        public virtual void UpdateRelationEntity(string tableName, string[] fieldNames, object[] fieldValues, string[] relationKeyNames, object[] relationKeyValues)
        {
            ResetError();
            try
            {
                if (!this.TDALManager.UpdateRelationEntity(tableName, fieldNames, fieldValues, relationKeyNames, relationKeyValues))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorUpdate);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }


        /// <summary>
        /// TRelation must be given explicitly. A false result becomes UnRowAffected with
        /// ErrorDelete.
        /// </summary>
        public virtual void DeleteRelationEntity<TRelation>(string fieldName, object fieldValue) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                if (!this.TDALManager.DeleteRelationEntity<TRelation>(fieldName, fieldValue))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorDelete);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }

        /// <summary>
        /// This relation delete uses a comparison, so it can remove many rows in one call.
        /// </summary>
        public virtual void DeleteRelationEntity<TRelation>(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                if (!this.TDALManager.DeleteRelationEntity<TRelation>(fieldName, fieldValue, compareEnum))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorDelete);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }

        /// <summary>
        /// This is the table-named equality delete.
        /// </summary>
        public virtual void DeleteRelationEntity(string tableName, string fieldName, object fieldValue)
        {
            ResetError();
            try
            {
                if (!this.TDALManager.DeleteRelationEntity(tableName, fieldName, fieldValue))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorDelete);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }


        /// <summary>
        /// This is the table-named delete with a comparison.
        /// </summary>
        public virtual void DeleteRelationEntity(string tableName, string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum)
        {
            ResetError();
            try
            {
                if (!this.TDALManager.DeleteRelationEntity(tableName, fieldName, fieldValue, compareEnum))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorDelete);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }


        /// <summary>
        /// This is the multi-field relation delete by type.
        /// </summary>
        public virtual void DeleteRelationEntity<TRelation>(string[] fieldNames, object[] fieldValues) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                if (!this.TDALManager.DeleteRelationEntity<TRelation>(fieldNames, fieldValues))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorDelete);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }

        /// <summary>
        /// This is the multi-field relation delete by table name.
        /// </summary>
        public virtual void DeleteRelationEntity(string tableName, string[] fieldNames, object[] fieldValues)
        {
            ResetError();
            try
            {
                if (!this.TDALManager.DeleteRelationEntity(tableName, fieldNames, fieldValues))
                    throw new RallaDexException(ErrorCode.UnRowAffected, ErrorDelete);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
        }

        /// <summary>
        /// false on failure reads the same as "absent", as with IsExists.
        /// </summary>
        public virtual bool IsExistsRelation<TRelation>(string relationKeyName, object relationKeyValue) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                return this.TDALManager.IsExistsRelation<TRelation>(relationKeyName, relationKeyValue);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return false;
        }

        /// <summary>
        /// This is the multi-key relation existence check.
        /// </summary>
        public virtual bool IsExistsRelation<TRelation>(string[] relationKeyNames, object[] relationKeyValues) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                return this.TDALManager.IsExistsRelation<TRelation>(relationKeyNames, relationKeyValues);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return false;
        }

        /// <summary>
        /// This is the table-named existence check, with no type argument.
        /// </summary>
        public virtual bool IsExistsRelation(string tableName, string relationKeyName, object relationKeyValue)
        {
            ResetError();
            try
            {
                return this.TDALManager.IsExistsRelation(tableName, relationKeyName, relationKeyValue);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return false;
        }

        /// <summary>
        /// This is the table-named, multi-key existence check.
        /// </summary>
        public virtual bool IsExistsRelation(string tableName, string[] relationKeyNames, object[] relationKeyValues)
        {
            ResetError();
            try
            {
                return this.TDALManager.IsExistsRelation(tableName, relationKeyNames, relationKeyValues);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return false;
        }

        /// <summary>
        /// The result comes straight from the data manager and is false on failure. No ids are
        /// involved here, unlike CheckRecord.
        /// </summary>
        public virtual bool CheckRelationRecord(string tableName, string fieldName, object fieldValue, string relationKeyName, object relationKeyValue)
        {
            ResetError();
            try
            {
                return this.TDALManager.CheckRelationRecord(tableName, fieldName, fieldValue, relationKeyName, relationKeyValue);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return false;
        }

        /// <summary>
        /// Adds a comparison on the checked field. Argument order matters: the comparison comes
        /// before the relation key.
        /// </summary>
        public virtual bool CheckRelationRecord(string tableName, string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum, string relationKeyName, object relationKeyValue)
        {
            ResetError();
            try
            {
                return this.TDALManager.CheckRelationRecord(tableName, fieldName, fieldValue, compareEnum, relationKeyName, relationKeyValue);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return false;
        }

        /// <summary>
        /// On failure this returns an empty DataTable with no columns, as GetTable does.
        /// </summary>
        public virtual DataTable GetRelationTable(string tableName, string relationKeyName, object relationKeyValue)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationTable(tableName, relationKeyName, relationKeyValue);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new DataTable();
        }

        /// <summary>
        /// This is the multi-key relation table.
        /// </summary>
        public virtual DataTable GetRelationTable(string tableName, string[] relationKeyNames, object[] relationKeyValues)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationTable(tableName, relationKeyNames, relationKeyValues);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new DataTable();
        }
        /// <summary>
        /// This relation table uses a comparison.
        /// </summary>
        public virtual DataTable GetRelationTable(string tableName, string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum compEnum)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationTable(tableName, relationKeyName, relationKeyValue, compEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new DataTable();
        }
        /// <summary>
        /// This relation table has ordering.
        /// </summary>
        public virtual DataTable GetRelationTable(string tableName, string relationKeyName, object relationKeyValue, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationTable(tableName, relationKeyName, relationKeyValue, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new DataTable();
        }


        /// <summary>
        /// This is the multi-key relation table with ordering.
        /// </summary>
        public virtual DataTable GetRelationTable(string tableName, string[] relationKeyNames, object[] relationKeyValues, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationTable(tableName, relationKeyNames, relationKeyValues, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new DataTable();
        }
        /// <summary>
        /// Has a comparison and ordering for the named table.
        /// </summary>
        public virtual DataTable GetRelationTable(string tableName, string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum compEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationTable(tableName, relationKeyName, relationKeyValue, compEnum, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return new DataTable();
        }

        /// <summary>
        /// fieldName comes before tableName, which is the reverse of the GetRelationTable order.
        /// Swapping them still compiles, because both are strings.
        /// </summary>
        public virtual TResult GetRelationScalar<TResult>(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compEnum) where TResult : IConvertible
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationScalar<TResult>(fieldName, tableName, conditionFieldName, conditionFieldValue, compEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TResult);
        }

        /// <summary>
        /// Has the same lookup without a CompareEnum.
        /// </summary>
        public virtual TResult GetRelationScalar<TResult>(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue) where TResult : IConvertible
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationScalar<TResult>(fieldName, tableName, conditionFieldName, conditionFieldValue);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TResult);
        }
        /// <summary>
        /// This is the multi-field condition form of the relation scalar.
        /// </summary>
        public virtual TResult GetRelationScalar<TResult>(string fieldName, string tableName, string[] conditionFieldNames, object[] conditionFieldValues) where TResult : IConvertible
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationScalar<TResult>(fieldName, tableName, conditionFieldNames, conditionFieldValues);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TResult);
        }
        /// <summary>
        /// This is the unconditional maximum over the named table. It returns default(TResult) on
        /// failure, so 0 for numeric types.
        /// </summary>
        public virtual TResult GetRelationMaxValue<TResult>(string fieldName, string tableName) where TResult : IConvertible
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationMaxValue<TResult>(fieldName, tableName);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TResult);
        }

        /// <summary>
        /// This conditional relation maximum uses a comparison.
        /// </summary>
        public virtual TResult GetRelationMaxValue<TResult>(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compEnum) where TResult : IConvertible
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationMaxValue<TResult>(fieldName, tableName, conditionFieldName, conditionFieldValue, compEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TResult);
        }

        /// <summary>
        /// This conditional relation maximum uses no CompareEnum argument.
        /// </summary>
        public virtual TResult GetRelationMaxValue<TResult>(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue) where TResult : IConvertible
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationMaxValue<TResult>(fieldName, tableName, conditionFieldName, conditionFieldValue);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TResult);
        }

        /// <summary>
        /// This is the multi-field conditional relation maximum.
        /// </summary>
        public virtual TResult GetRelationMaxValue<TResult>(string fieldName, string tableName, string[] conditionFieldNames, object[] conditionFieldValues) where TResult : IConvertible
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationMaxValue<TResult>(fieldName, tableName, conditionFieldNames, conditionFieldValues);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TResult);
        }

        /// <summary>
        /// Here tableName comes first, unlike GetRelationScalar. The result is 0 on failure.
        /// </summary>
        public virtual int GetRelationRecordCount(string tableName, string fieldName, object fieldValue)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationRecordCount(tableName, fieldName, fieldValue);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return 0;
        }

        /// <summary>
        /// This relation count uses a comparison.
        /// </summary>
        public virtual int GetRelationRecordCount(string tableName, string fieldName, object fieldValue, ScriptQuery.CompareEnum compEnum)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationRecordCount(tableName, fieldName, fieldValue, compEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return 0;
        }

        /// <summary>
        /// This is the multi-field relation count.
        /// </summary>
        public virtual int GetRelationRecordCount(string tableName, string[] fieldNames, object[] fieldValues)
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationRecordCount(tableName, fieldNames, fieldValues);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return 0;
        }

        /// <summary>
        /// This is the GetScalar form with a comparison and ordering. It sits apart from the other
        /// GetScalar overloads but follows the same pattern.
        /// </summary>
        public virtual TResult GetScalar<TResult>(string fieldName, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TResult : IConvertible
        {
            ResetError();
            try
            {
                return this.TDALManager.GetScalar<TResult>(fieldName, conditionFieldName, conditionFieldValue, compEnum, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TResult);
        }

        /// <summary>
        /// This scalar uses ordering and no CompareEnum.
        /// </summary>
        public virtual TResult GetScalar<TResult>(string fieldName, string conditionFieldName, object conditionFieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TResult : IConvertible
        {
            ResetError();
            try
            {
                return this.TDALManager.GetScalar<TResult>(fieldName, conditionFieldName, conditionFieldValue, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TResult);
        }

        /// <summary>
        /// This is the multi-field scalar with ordering.
        /// </summary>
        public virtual TResult GetScalar<TResult>(string fieldName, string[] conditionFieldNames, object[] conditionFieldValues, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TResult : IConvertible
        {
            ResetError();
            try
            {
                return this.TDALManager.GetScalar<TResult>(fieldName, conditionFieldNames, conditionFieldValues, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TResult);
        }

        /// <summary>
        /// This is the relation scalar with a comparison and ordering. With seven arguments it has
        /// no overload rival.
        /// </summary>
        public virtual TResult GetRelationScalar<TResult>(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TResult : IConvertible
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationScalar<TResult>(fieldName, tableName, conditionFieldName, conditionFieldValue, compEnum, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TResult);
        }

        /// <summary>
        /// This relation scalar uses ordering without a comparison.
        /// </summary>
        public virtual TResult GetRelationScalar<TResult>(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TResult : IConvertible
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationScalar<TResult>(fieldName, tableName, conditionFieldName, conditionFieldValue, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TResult);
        }

        /// <summary>
        /// This is the multi-field relation scalar with ordering.
        /// </summary>
        public virtual TResult GetRelationScalar<TResult>(string fieldName, string tableName, string[] conditionFieldNames, object[] conditionFieldValues, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TResult : IConvertible
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationScalar<TResult>(fieldName, tableName, conditionFieldNames, conditionFieldValues, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TResult);
        }

        /// <summary>
        /// Adds ordering to the single-key relation lookup. Its null fallback is unchanged.
        /// </summary>
        public virtual TRelation GetRelationSingle<TRelation>(string relationKeyName, object relationKeyValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationSingle<TRelation>(relationKeyName, relationKeyValue, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TRelation);
        }
        /// <summary>
        /// The comparison variant. When relationKeyValue is a string,
        /// GetRelationSingle&lt;X&gt;("k", "v", compareEnum) matches this and the table-name
        /// overload equally well, and C# reports it as ambiguous; casting the value to object
        /// selects this overload.
        /// </summary>
        public virtual TRelation GetRelationSingle<TRelation>(string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum cpEnum) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationSingle<TRelation>(relationKeyName, relationKeyValue, cpEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TRelation);
        }


        /// <summary>
        /// Has a comparison and ordering, without a table name.
        /// </summary>
        public virtual TRelation GetRelationSingle<TRelation>(string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum cpEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationSingle<TRelation>(relationKeyName, relationKeyValue, cpEnum, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TRelation);
        }
        /// <summary>
        /// Has a table name, a key and ordering.
        /// </summary>
        public virtual TRelation GetRelationSingle<TRelation>(string tableName, string relationKeyName, object relationKeyValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationSingle<TRelation>(tableName, relationKeyName, relationKeyValue, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TRelation);
        }
        /// <summary>
        /// Has a table name, a key and a comparison.
        /// </summary>
        public virtual TRelation GetRelationSingle<TRelation>(string tableName, string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum cpEnum) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationSingle<TRelation>(tableName, relationKeyName, relationKeyValue, cpEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TRelation);
        }
        /// <summary>
        /// This is the fullest single-relation form: table, key, comparison and ordering.
        /// </summary>
        public virtual TRelation GetRelationSingle<TRelation>(string tableName, string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum cpEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationSingle<TRelation>(tableName, relationKeyName, relationKeyValue, cpEnum, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TRelation);
        }
        /// <summary>
        /// This is the multi-key relation lookup with ordering.
        /// </summary>
        public virtual TRelation GetRelationSingle<TRelation>(string[] relationKeyNames, object[] relationKeyValues, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationSingle<TRelation>(relationKeyNames, relationKeyValues, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TRelation);
        }
        /// <summary>
        /// Has a table name, multiple keys and ordering. Like every lookup here, it returns null
        /// and records the error on failure.
        /// </summary>
        public virtual TRelation GetRelationSingle<TRelation>(string tableName, string[] relationKeyNames, object[] relationKeyValues, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new()
        {
            ResetError();
            try
            {
                return this.TDALManager.GetRelationSingle<TRelation>(tableName, relationKeyNames, relationKeyValues, sortFieldName, sortEnum);
            }
            catch (RallaDexException devEx)
            {
                ThrowRallaDexException(devEx);
            }
            catch (Exception ex)
            {
                ThrowException(ex);
            }
            return default(TRelation);
        }
    }
}
