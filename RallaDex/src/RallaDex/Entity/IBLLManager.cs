/*
 * Declares the business-layer contract for one entity type T and a condition type TCondition. It
 * covers single, top-N, full and paged reads returning T, List<T> or DataTable; inserts, updates
 * and deletes by entity, key values or field conditions; and counts, existence checks and scalar
 * reads. A matching family of Relation members targets another entity type TRelation or a named
 * table string. The interface extends IDisposable, so an instance belongs in a using block. Its
 * writes return void, and many overloads differ only by params or object parameters, so the
 * argument types decide which overload runs.
 */
using System;
using System.Data;
using System.Collections.Generic;
using RallaDex.DBAccess;
using RallaDex.Common;

namespace RallaDex.Entity{
	/// <summary>
    /// BLLManager的接口 范型<T>:实体类的类型 范型<TCondition>:查询条件的类型
	/// </summary>
	public interface IBLLManager<T, TCondition>: IDisposable where T : class
    {
        /// <summary>
        /// This property is read-only. Because the insert, update and delete members return void,
        /// this flag and RallaDexException are the interface's only members that report how a call
        /// went.
        /// </summary>
        bool IsFail { get; }
        /// <summary>
        /// The property is typed as the library's own RallaDexException rather than Exception, so
        /// its specific members can be used without a cast.
        /// </summary>
        RallaDexException RallaDexException { get; }
        bool KeepConnection { get; set; }
        /// <summary>
        /// ScriptQuery is also the type that supplies the nested SortEnum and CompareEnum types
        /// taken by most members below.
        /// </summary>
        ScriptQuery Script { get; }
        /// <summary>
        /// No transaction member takes or returns a handle, and no data member takes a transaction
        /// argument. Any open transaction is therefore state held inside the instance between
        /// BeginTrans and CommitTrans or RollBackTrans.
        /// </summary>
        void BeginTrans();
        void CommitTrans();
        void RollBackTrans();
        /// <summary>
        /// GetSingle("Name", 5) binds to GetSingle(string fieldName, object fieldValue), not here,
        /// because string matches its first parameter better than object does. GetSingle(5) or
        /// GetSingle(1, 2) reach this overload. A key whose first value is a string must be passed
        /// as an array, as in GetSingle(new object[] { "A", 2 }).
        /// </summary>
        T GetSingle(params object[] ids);
        /// <summary>
        /// Names and values come as two separate arrays, and the signature does not enforce equal
        /// lengths. The same shape repeats throughout the interface.
        /// </summary>
        T GetSingle(string[] fieldNames, object[] fieldValues);
        T GetSingle(string fieldName, object fieldValue);
        T GetSingle(string[] fieldName, object[] fieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        T GetSingle(string fieldName, object fieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        T GetSingle(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum);
        T GetSingle(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        /// <summary>
        /// All three GetTopList overloads require a sort field and direction, whereas GetList also
        /// offers unsorted forms.
        /// </summary>
        List<T> GetTopList(int recordCount, string fieldName, object fieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        List<T> GetTopList(int recordCount, string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        List<T> GetTopList(int recordCount, string[] fieldNames, object[] fieldValues, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        /// <summary>
        /// With no column names, GetList("Name", SortEnum value) binds to GetList(string, SortEnum)
        /// instead of this overload. C# prefers a method applicable without params expansion when
        /// the parameter types otherwise match.
        /// </summary>
        List<T> GetList(string sortFieldName, ScriptQuery.SortEnum sortEnum, params string[] selectFieldNames);
        /// <summary>
        /// selectFieldNames is the last parameter and is params, so every string after sortEnum is
        /// collected into it.
        /// </summary>
        List<T> GetList(string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compareEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum, params string[] selectFieldNames);
        /// <summary>
        /// This overload competes with GetList(string sortFieldName, SortEnum). A constant 0
        /// converts implicitly to any enum, so GetList("Status", 0) binds to the sort overload. To
        /// filter on zero, pass (object)0 or a non-constant int variable. GetTable(string, object)
        /// and GetTable(string, SortEnum) resolve the same way.
        /// </summary>
        List<T> GetList(string fieldName, object fieldValue);
        List<T> GetList(string fieldName, object fieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        List<T> GetList(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum);
        List<T> GetList(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        List<T> GetList(string[] fieldNames, object[] fieldValues, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        List<T> GetList(string sortFieldName, ScriptQuery.SortEnum sortEnum);
        /// <summary>
        /// TCondition is unconstrained, because the interface's only constraint is T : class, so
        /// any type can serve as the condition object.
        /// </summary>
        List<T> GetList(TCondition condition, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        List<T> GetList();
        List<T> GetList(string[] fieldNames, object[] fieldValues);
        List<T> GetList(TCondition condition);
        /// <summary>
        /// The paged members mirror each other: GetPageList returns typed entities and GetPageTable
        /// returns a DataTable, for the same four argument sets.
        /// </summary>
        List<T> GetPageList(Pagination pagination);
        List<T> GetPageList(TCondition condition, Pagination pagination);
        List<T> GetPageList(TCondition condition, Pagination pagination, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        List<T> GetPageList(Pagination pagination, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        DataTable GetTable();
        DataTable GetTable(TCondition condition);
        DataTable GetTable(TCondition condition, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        DataTable GetPageTable(TCondition condition, Pagination pagination);
        DataTable GetPageTable(TCondition condition, Pagination pagination, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        DataTable GetPageTable(Pagination pagination);
        DataTable GetPageTable(Pagination pagination, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        /// <summary>
        /// Insert(e) with no further arguments binds to Insert(T objEntity), because that overload
        /// needs no params expansion.
        /// </summary>
        void Insert(T objEntity,params string[] exCludeFields);
        void Insert(T objEntity);
        void Update(T objEntity, string[] conditionFieldNames, object[] conditionFieldValues);
        /// <summary>
        /// Update(e, "Code", 5) binds here. With a string value, Update(e, "Code", "A01") binds to
        /// Update(T, params string[] exCludeFields) instead, because "A01" matches string exactly
        /// while this overload takes object, and both strings then land in exCludeFields. Writing
        /// Update(e, "Code", (object)"A01") reaches this overload.
        /// </summary>
        void Update(T objEntity, string conditionFieldName, object conditionFieldValue);
        void Update(T objEntity, string[] conditionFieldNames, object[] conditionFieldValues, params string[] exCludeFields);
        void Update(T objEntity, string conditionFieldName, object conditionFieldValue, params string[] exCludeFields);
        void Update(T objEntity, params string[] exCludeFields);
        void Update(T objEntity);
        void Update(DataTable table);
        /// <summary>
        /// Every argument after fieldValue is collected into ids, so in Update("Status", 1, 7, 8)
        /// ids is { 7, 8 }.
        /// </summary>
        void Update(string fieldName, object fieldValue, params object[] ids);
        void Update(string[] fieldNames, object[] fieldValues, params object[] ids);
        void Update(string[] fieldNames, object[] fieldValues, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compareEnum);
        void Update(string[] fieldNames, object[] fieldValues, string[] conditionFieldName, object[] conditionFieldValue);
        /// <summary>
        /// Delete("Code", 5) binds to Delete(string fieldName, object fieldValue), because string
        /// beats object for the first argument. Delete(5, 6) or Delete(new object[] { "Code", 5 })
        /// reaches this overload. Since ids is params, Delete() with no arguments also compiles and
        /// passes an empty array.
        /// </summary>
        void Delete(params object[] ids);
        void Delete(string[] fieldNames, object[] fieldValues);
        void Delete(string fieldName, object fieldValue);
        void Delete(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum);
        /// <summary>
        /// The IConvertible constraint admits the built-in numeric types, string, bool, char and
        /// DateTime, but not Guid or nullable types such as int?.
        /// </summary>
        TResult GetMaxValue<TResult>(string fieldName) where TResult:IConvertible;
        TResult GetMaxValue<TResult>(string fieldName, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compEnum) where TResult : IConvertible;
        TResult GetMaxValue<TResult>(string fieldName, string conditionFieldName, object conditionFieldValue) where TResult : IConvertible;
        TResult GetMaxValue<TResult>(string fieldName, string[] conditionFieldNames, object[] conditionFieldValues) where TResult : IConvertible;
        int GetRecordCount(string fieldName, object fieldValue);
        int GetRecordCount(string fieldName, object fieldValue, ScriptQuery.CompareEnum compEnum);
        int GetRecordCount(string[] fieldNames, object[] fieldValues);
        /// <summary>
        /// This member returns int, unlike GetMaxValue, which returns the generic TResult.
        /// </summary>
        int GetMaxNext(string intTypeField);
        /// <summary>
        /// IsExists takes the same three argument sets as GetRecordCount but returns bool.
        /// </summary>
        bool IsExists(string fieldName, object fieldValue);
        bool IsExists(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum);
        bool IsExists(string[] fieldNames, object[] fieldValues);
        /// <summary>
        /// Everything after fieldValue is collected into ids. CheckRecord("Code", "A01",
        /// CompareEnum value, 3) binds to the CompareEnum overload instead, because the enum
        /// argument matches that parameter exactly rather than being boxed into ids.
        /// </summary>
        bool CheckRecord(string fieldName, object fieldValue, params object[] ids);
        bool CheckRecord(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum, params object[] ids);
        DataTable GetTable(string fieldName, object fieldValue);
        DataTable GetTable(string fieldName, object fieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        DataTable GetTable(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum);
        DataTable GetTable(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        DataTable GetTable(string[] fieldNames, object[] fieldValues, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        DataTable GetTable(string sortFieldName, ScriptQuery.SortEnum sortEnum);
        DataTable GetTable(string[] fieldNames, object[] fieldValues);
        TResult GetScalar<TResult>(string fieldName, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compEnum) where TResult : IConvertible;
        TResult GetScalar<TResult>(string fieldName, string conditionFieldName, object conditionFieldValue) where TResult : IConvertible;
        TResult GetScalar<TResult>(string fieldName, string[] conditionFieldNames, object[] conditionFieldValues) where TResult : IConvertible;
        /// <summary>
        /// The new() constraint requires TRelation to have a public parameterless constructor. Only
        /// the InsertRelationEntity and UpdateRelationEntity forms that receive an entity instance
        /// omit it.
        /// </summary>
        TRelation GetRelationSingle<TRelation>(string relationKeyName, object relationKeyValue) where TRelation : EntityBase,new();
        List<TRelation> GetRelationList<TRelation>(string relationKeyName, object relationKeyValue) where TRelation : EntityBase, new();
        TRelation GetRelationSingle<TRelation>(string[] relationKeyNames, object[] relationKeyValues) where TRelation : EntityBase, new();
        /// <summary>
        /// Here the row type comes from TRelation and the table from tableName, so the two are
        /// given independently.
        /// </summary>
        TRelation GetRelationSingle<TRelation>(string tableName, string relationKeyName, object relationKeyValue) where TRelation : EntityBase, new();
        TRelation GetRelationSingle<TRelation>(string tableName, string[] relationKeyNames, object[] relationKeyValues) where TRelation : EntityBase, new();
        void InsertRelationEntity<TRelation>(TRelation relationEntity, params string[] exCludeFields) where TRelation : EntityBase;
        void InsertRelationEntity<TRelation>(TRelation relationEntity) where TRelation : EntityBase;
        void UpdateRelationEntity<TRelation>(TRelation relationEntity, params string[] exCludeFields) where TRelation : EntityBase;
        void UpdateRelationEntity<TRelation>(TRelation relationEntity) where TRelation : EntityBase;
        void UpdateRelationEntity<TRelation>(string fieldName, object fieldValue, string relationKeyName, object relationKeyValue) where TRelation : EntityBase, new();
        void UpdateRelationEntity<TRelation>(string[] fieldNames, object[] fieldValues, string relationKeyName, object relationKeyValue) where TRelation : EntityBase, new();
        void UpdateRelationEntity<TRelation>(string fieldName, object fieldValue, string[] relationKeyNames, object[] relationKeyValues) where TRelation : EntityBase, new();
        void UpdateRelationEntity<TRelation>(string[] fieldNames, object[] fieldValues, string[] relationKeyNames, object[] relationKeyValues) where TRelation : EntityBase, new();
        /// <summary>
        /// The non-generic forms take tableName first and need no TRelation type, so any table name
        /// string can be targeted.
        /// </summary>
        void UpdateRelationEntity(string tableName, string fieldName, object fieldValue, string relationKeyName, object relationKeyValue);
        void UpdateRelationEntity(string tableName, string[] fieldNames, object[] fieldValues, string relationKeyName, object relationKeyValue);
        void UpdateRelationEntity(string tableName, string fieldName, object fieldValue, string[] relationKeyNames, object[] relationKeyValues);
        void UpdateRelationEntity(string tableName, string[] fieldNames, object[] fieldValues, string[] relationKeyNames, object[] relationKeyValues);
        void DeleteRelationEntity<TRelation>(string fieldName, object fieldValue) where TRelation : EntityBase, new();
        void DeleteRelationEntity<TRelation>(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum) where TRelation : EntityBase, new();
        void DeleteRelationEntity(string tableName, string fieldName, object fieldValue);
        void DeleteRelationEntity(string tableName, string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum);
        void DeleteRelationEntity<TRelation>(string[] fieldNames, object[] fieldValues) where TRelation : EntityBase, new();
        void DeleteRelationEntity(string tableName, string[] fieldNames, object[] fieldValues);
        bool IsExistsRelation<TRelation>(string relationKeyName, object relationKeyValue) where TRelation : EntityBase, new();
        bool IsExistsRelation<TRelation>(string[] relationKeyNames, object[] relationKeyValues) where TRelation : EntityBase, new();
        bool IsExistsRelation(string tableName, string relationKeyName, object relationKeyValue);
        bool IsExistsRelation(string tableName, string[] relationKeyNames, object[] relationKeyValues);
        List<TRelation> GetRelationList<TRelation>(string[] relationKeyNames, object[] relationKeyValues) where TRelation : EntityBase, new();
        List<TRelation> GetRelationList<TRelation>(string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum compEnum) where TRelation : EntityBase, new();
        List<TRelation> GetRelationList<TRelation>(string relationKeyName, object relationKeyValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new();
        List<TRelation> GetRelationList<TRelation>(string tableName, string relationKeyName, object relationKeyValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new();
        List<TRelation> GetRelationList<TRelation>(string[] relationKeyNames, object[] relationKeyValues, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new();
        List<TRelation> GetRelationList<TRelation>(string tableName, string[] relationKeyNames, object[] relationKeyValues, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new();
        List<TRelation> GetRelationList<TRelation>(string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum compEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new();
        List<TRelation> GetRelationList<TRelation>(string tableName, string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum compEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new();
        List<TRelation> GetRelationList<TRelation>(string tableName, string relationKeyName, object relationKeyValue) where TRelation : EntityBase, new();
        List<TRelation> GetRelationList<TRelation>(string tableName, string[] relationKeyNames, object[] relationKeyValues) where TRelation : EntityBase, new();
        List<TRelation> GetRelationList<TRelation>(string tableName, string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum compEnum) where TRelation : EntityBase, new();
        /// <summary>
        /// This member takes a single relation key name and value where CheckRecord takes a params
        /// ids array, so only one key column is passed.
        /// </summary>
        bool CheckRelationRecord(string tableName, string fieldName, object fieldValue, string relationKeyName, object relationKeyValue);
        bool CheckRelationRecord(string tableName, string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum, string relationKeyName, object relationKeyValue);
        DataTable GetRelationTable(string tableName, string relationKeyName, object relationKeyValue);
        DataTable GetRelationTable(string tableName, string[] relationKeyNames, object[] relationKeyValues);
        DataTable GetRelationTable(string tableName, string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum compEnum);
        DataTable GetRelationTable(string tableName, string relationKeyName, object relationKeyValue, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        DataTable GetRelationTable(string tableName, string[] relationKeyNames, object[] relationKeyValues, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        DataTable GetRelationTable(string tableName, string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum compEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        /// <summary>
        /// GetRelationScalar and GetRelationMaxValue take fieldName before tableName, while
        /// GetRelationRecordCount, CheckRelationRecord and GetRelationTable take tableName first.
        /// Both parameters are strings, so swapped arguments still compile.
        /// </summary>
        TResult GetRelationScalar<TResult>(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compEnum) where TResult : IConvertible;
        TResult GetRelationScalar<TResult>(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue) where TResult : IConvertible;
        TResult GetRelationScalar<TResult>(string fieldName, string tableName, string[] conditionFieldNames, object[] conditionFieldValues) where TResult : IConvertible;
        TResult GetRelationMaxValue<TResult>(string fieldName, string tableName) where TResult : IConvertible;
        TResult GetRelationMaxValue<TResult>(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compEnum) where TResult : IConvertible;
        TResult GetRelationMaxValue<TResult>(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue) where TResult : IConvertible;
        TResult GetRelationMaxValue<TResult>(string fieldName, string tableName, string[] conditionFieldNames, object[] conditionFieldValues) where TResult : IConvertible;
        int GetRelationRecordCount(string tableName, string fieldName, object fieldValue);
        int GetRelationRecordCount(string tableName, string fieldName, object fieldValue, ScriptQuery.CompareEnum compEnum);
        int GetRelationRecordCount(string tableName, string[] fieldNames, object[] fieldValues);
        TResult GetScalar<TResult>(string fieldName, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TResult : IConvertible;
        TResult GetScalar<TResult>(string fieldName, string conditionFieldName, object conditionFieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TResult : IConvertible;
        TResult GetScalar<TResult>(string fieldName, string[] conditionFieldNames, object[] conditionFieldValues, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TResult : IConvertible;
        TResult GetRelationScalar<TResult>(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TResult : IConvertible;
        TResult GetRelationScalar<TResult>(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TResult : IConvertible;
        TResult GetRelationScalar<TResult>(string fieldName, string tableName, string[] conditionFieldNames, object[] conditionFieldValues, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TResult : IConvertible;
        TRelation GetRelationSingle<TRelation>(string relationKeyName, object relationKeyValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new();
        /// <summary>
        /// GetRelationSingle&lt;X&gt;("Orders", "Status", 0) does not compile, because it is
        /// ambiguous between this overload and the (tableName, relationKeyName, relationKeyValue)
        /// one. The constant 0 converts to CompareEnum, while "Status" matches string better than
        /// object. Casting the 0 to object resolves the call. GetRelationList has the same pair of
        /// overloads.
        /// </summary>
        TRelation GetRelationSingle<TRelation>(string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum cpEnum) where TRelation : EntityBase, new();
        TRelation GetRelationSingle<TRelation>(string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum cpEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new();
        TRelation GetRelationSingle<TRelation>(string tableName, string relationKeyName, object relationKeyValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new();
        TRelation GetRelationSingle<TRelation>(string tableName, string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum cpEnum) where TRelation : EntityBase, new();
        TRelation GetRelationSingle<TRelation>(string tableName, string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum cpEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new();
        TRelation GetRelationSingle<TRelation>(string[] relationKeyNames, object[] relationKeyValues, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new();
        TRelation GetRelationSingle<TRelation>(string tableName, string[] relationKeyNames, object[] relationKeyValues, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new();
    }
}
