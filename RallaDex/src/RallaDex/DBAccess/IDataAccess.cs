/*
 * Defines the entity-oriented data access contract: DBTypeEnum names a database family, and
 * IDataAccess reads, writes, counts and tests rows, returning EntityBase subclasses, DataTables,
 * DataRows, converted scalars or bool results. Most members are overload families that vary one
 * axis at a time: one condition name and value or separate name and value arrays, an optional
 * CompareEnum operator, and an optional sort field with a SortEnum direction. The Relation
 * families repeat these operations against another table, identified by a TRelation type, a
 * tableName string or both. Transactions are begun and ended through the instance, and Before and
 * After events are declared for insert, update and delete.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RallaDex.Mapper;
using RallaDex.Entity;
using RallaDex.Common;
using RallaDex.DBAccess.DataBase;
using RallaDex.Handle;

namespace RallaDex.DBAccess
{
    /// <summary>
    /// Explicit values 1 to 8 keep each member's integer fixed if members are reordered; because
    /// None is 8 rather than 0, default(DBTypeEnum) is 0 and matches no member.
    /// </summary>
    public enum DBTypeEnum
    {
        SQL = 1,
        OleDb = 2,
        Oracle = 3,
        ADO = 4,
        MySql = 5,
        SQLite = 6,
        /// <summary>
        /// A member separate from Oracle (3), so code that branches on Oracle alone does not match
        /// OracleExt.
        /// </summary>
        OracleExt = 7,
        None = 8
    }

    /// <summary>
    /// Inherits IDisposable and ICloneable, so every implementation must supply Dispose and a Clone
    /// that returns object; callers must cast a clone back to IDataAccess before they can use it.
    /// </summary>
    public interface IDataAccess : IDisposable, ICloneable
    {

        /// <summary>
        /// Settable instance state; the members outside the Relation families take no table-name
        /// argument, while many of their Relation counterparts accept one.
        /// </summary>
        string TableName { get; set; }
        bool KeepConnection { get; set; }
        DBConnect DBCon { get; set; }
        /// <summary>
        /// Read-only; the nested ScriptQuery.SortEnum and ScriptQuery.CompareEnum types supply the
        /// sort-direction and comparison-operator parameters used throughout this interface.
        /// </summary>
        ScriptQuery Script { get; }
        /// <summary>
        /// Settable, so the DataMapper in use can be swapped on an instance.
        /// </summary>
        DataMapper Mapper { get; set; }
        /// <summary>
        /// A begun transaction is ended by CommitTrans or RollBackTrans; the second overload takes
        /// a standard System.Data IsolationLevel.
        /// </summary>
        void BeginTrans();
        void BeginTrans(IsolationLevel isolationLevel);
        void CommitTrans();
        void RollBackTrans();

        //event
        event InsertHandle BeforeInsert;
        /// <summary>
        /// Pairs with BeforeInsert; each write kind has a Before and an After event, typed by the
        /// InsertHandle, UpdateHandle and DeleteHandle delegates from RallaDex.Handle.
        /// </summary>
        event InsertHandle AfterInsert;
        event UpdateHandle BeforeUpdate;
        event UpdateHandle AfterUpdate;
        event DeleteHandle BeforeDelete;
        event DeleteHandle AfterDelete;
        /// <summary>
        /// T must derive from EntityBase and have a public parameterless constructor, so generic
        /// code can create the T it returns; the array overloads take names and values as two
        /// separate arrays that pair by position.
        /// </summary>
        T GetSingle<T>(string[] fieldNames, object[] fieldValues) where T : EntityBase, new();
        T GetSingle<T>(string fieldName, object fieldValue) where T : EntityBase, new();
        /// <summary>
        /// Takes key values only, with no field names, unlike every other GetSingle overload.
        /// </summary>
        T GetSingle<T>(object[] ids) where T : EntityBase, new();
        T GetSingle<T>(string[] fieldName, object[] fieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where T : EntityBase, new();
        T GetSingle<T>(string fieldName, object fieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where T : EntityBase, new();
        /// <summary>
        /// Overloads that take a CompareEnum receive the comparison operator as a separate
        /// argument; overloads without one take no operator at all.
        /// </summary>
        T GetSingle<T>(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum) where T : EntityBase, new();
        T GetSingle<T>(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where T : EntityBase, new();
        /// <summary>
        /// GetTopList adds a leading recordCount to the GetList shapes; it is a plain int, so the
        /// signature places no limit on its range.
        /// </summary>
        List<T> GetTopList<T>(int recordCount, string fieldName, object fieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where T : EntityBase, new();
        List<T> GetTopList<T>(int recordCount, string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where T : EntityBase, new();
        List<T> GetTopList<T>(int recordCount, string[] fieldNames, object[] fieldValues, string sortFieldName, ScriptQuery.SortEnum sortEnum) where T : EntityBase, new();
        /// <summary>
        /// Only this overload and the next take selectFieldNames to choose which fields are read;
        /// every other GetList overload takes no such list.
        /// </summary>
        List<T> GetList<T>(string sortFieldName, ScriptQuery.SortEnum sortEnum, string[] selectFieldNames) where T : EntityBase, new();
        List<T> GetList<T>(string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compareEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum, string[] selectFieldNames) where T : EntityBase, new();
        List<T> GetList<T>(string fieldName, object fieldValue) where T : EntityBase, new();
        List<T> GetList<T>(string fieldName, object fieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where T : EntityBase, new();
        List<T> GetList<T>(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum) where T : EntityBase, new();
        List<T> GetList<T>(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where T : EntityBase, new();
        List<T> GetList<T>(string[] fieldNames, object[] fieldValues, string sortFieldName, ScriptQuery.SortEnum sortEnum) where T : EntityBase, new();
        List<T> GetList<T>(string sortFieldName, ScriptQuery.SortEnum sortEnum) where T : EntityBase, new();
        /// <summary>
        /// The only GetList overload with no condition, sort or field-list argument.
        /// </summary>
        List<T> GetList<T>() where T : EntityBase, new();
        List<T> GetList<T>(string[] fieldNames, object[] fieldValues) where T : EntityBase, new();
        /// <summary>
        /// Paging state arrives as a single Pagination object rather than as index and size
        /// integers; the other overload adds a sort field and direction.
        /// </summary>
        List<T> GetPageList<T>(Pagination pagination, string sortFieldName, ScriptQuery.SortEnum sortEnum) where T : EntityBase, new();
        List<T> GetPageList<T>(Pagination pagination) where T : EntityBase, new();
        /// <summary>
        /// Writes report success as a bool, not as an affected-row count, so these members cannot
        /// tell a caller how many rows changed.
        /// </summary>
        bool Insert<T>(T objEntity, string[] exCludeFields) where T : EntityBase, new();
        bool Insert<T>(T objEntity) where T : EntityBase, new();
        /// <summary>
        /// Entity overloads of Update either take explicit condition names and values or, like the
        /// exCludeFields-only overload and Update&lt;T&gt;(T), no condition argument at all.
        /// </summary>
        bool Update<T>(T objEntity, string[] conditionFieldNames, object[] conditionFieldValues) where T : EntityBase, new();
        bool Update<T>(T objEntity, string conditionFieldName, object conditionFieldValue) where T : EntityBase, new();
        bool Update<T>(T objEntity, string[] conditionFieldNames, object[] conditionFieldValues, string[] exCludeFields) where T : EntityBase, new();
        bool Update<T>(T objEntity, string conditionFieldName, object conditionFieldValue, string[] exCludeFields) where T : EntityBase, new();
        bool Update<T>(T objEntity, string[] exCludeFields) where T : EntityBase, new();
        /// <summary>
        /// Non-generic Update overloads take raw field names and values with no entity instance;
        /// this is the only one that also takes a CompareEnum.
        /// </summary>
        bool Update(string[] fieldNames, object[] fieldValues, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compareEnum);
        bool Update(string fieldName, object fieldValue, string conditionFieldName, object conditionFieldValue);
        bool Update(string[] fieldNames, object[] fieldValues, string[] conditionFieldName, object[] conditionFieldValue);
        bool Update<T>(T objEntity) where T : EntityBase, new();
        bool Update(string fieldName, object fieldValue, string[] conditionFieldName, object[] conditionFieldValue);
        /// <summary>
        /// The only write member that takes a whole DataTable instead of names, values or an
        /// entity.
        /// </summary>
        bool Update(DataTable table);
        /// <summary>
        /// Delete has no entity overload; rows are chosen by a name and a value or by name and
        /// value arrays, with a CompareEnum in one overload.
        /// </summary>
        bool Delete(string[] fieldNames, object[] fieldValues);
        bool Delete(string fieldName, object fieldValue);
        bool Delete(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum);
        /// <summary>
        /// TResult must implement IConvertible, so types such as int, decimal, string or DateTime
        /// qualify, but int? does not, since Nullable does not implement IConvertible.
        /// </summary>
        TResult GetMaxValue<TResult>(string fieldName) where TResult : IConvertible;
        TResult GetMaxValue<TResult>(string fieldName, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compEnum) where TResult : IConvertible;
        TResult GetMaxValue<TResult>(string fieldName, string conditionFieldName, object conditionFieldValue) where TResult : IConvertible;
        TResult GetMaxValue<TResult>(string fieldName, string[] conditionFieldNames, object[] conditionFieldValues) where TResult : IConvertible;
        /// <summary>
        /// Returns an int and takes one field named intTypeField, with none of the condition
        /// overloads that GetMaxValue offers.
        /// </summary>
        int GetMaxNext(string intTypeField);
        /// <summary>
        /// Counts come back as int; the overloads take a single condition, a single condition with
        /// an operator, or name and value arrays.
        /// </summary>
        int GetRecordCount(string fieldName, object fieldValue);
        int GetRecordCount(string fieldName, object fieldValue, ScriptQuery.CompareEnum compEnum);
        int GetRecordCount(string[] fieldNames, object[] fieldValues);
        /// <summary>
        /// IsExists has the same three condition shapes as GetRecordCount but returns a bool.
        /// </summary>
        bool IsExists(string fieldName, object fieldValue);
        bool IsExists(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum);
        bool IsExists(string[] fieldNames, object[] fieldValues);
        /// <summary>
        /// The only non-Relation members that take primary-key names and ids as well as a condition
        /// field and value.
        /// </summary>
        bool CheckRecord(string fieldName, object fieldValue, string[] primaryKeyFields, object[] ids);
        bool CheckRecord(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum, string[] primaryKeyFields, object[] ids);
        /// <summary>
        /// GetTable takes the same condition and sort shapes as GetList, except the
        /// selectFieldNames ones, and returns an untyped DataTable, so it needs no entity type.
        /// </summary>
        DataTable GetTable();
        DataTable GetTable(string fieldName, object fieldValue);
        DataTable GetTable(string fieldName, object fieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        DataTable GetTable(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum);
        DataTable GetTable(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        DataTable GetTable(string[] fieldNames, object[] fieldValues, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        DataTable GetTable(string sortFieldName, ScriptQuery.SortEnum sortEnum);
        DataTable GetTable(string[] fieldNames, object[] fieldValues);
        /// <summary>
        /// GetScalar has the same IConvertible constraint as GetMaxValue; further overloads with a
        /// sort field and direction are declared near the end of the interface.
        /// </summary>
        TResult GetScalar<TResult>(string fieldName, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compEnum) where TResult : IConvertible;
        TResult GetScalar<TResult>(string fieldName, string conditionFieldName, object conditionFieldValue) where TResult : IConvertible;
        TResult GetScalar<TResult>(string fieldName, string[] conditionFieldNames, object[] conditionFieldValues) where TResult : IConvertible;
        /// <summary>
        /// Mirrors GetPageList but returns a DataTable instead of a list of entities.
        /// </summary>
        DataTable GetPageTable(Pagination pagination);
        DataTable GetPageTable(Pagination pagination, string sortFieldName, ScriptQuery.SortEnum sortEnum);

        /// <summary>
        /// Generic Relation members name the other table through a TRelation type argument and
        /// string forms name it through tableName; both kinds take the same key name and value
        /// shapes.
        /// </summary>
        bool IsExistsRelation<TRelation>(string relationKeyName, object relationKeyValue) where TRelation : EntityBase, new();
        bool IsExistsRelation<TRelation>(string[] relationKeyNames, object[] relationKeyValues) where TRelation : EntityBase, new();
        bool IsExistsRelation(string tableName, string[] relationKeyNames, object[] relationKeyValues);
        bool IsExistsRelation(string tableName, string relationKeyName, object relationKeyValue);

        /// <summary>
        /// Every GetRelationList overload is generic, so the caller must always give the TRelation
        /// row type, even when a tableName is passed as well.
        /// </summary>
        List<TRelation> GetRelationList<TRelation>(string[] relationKeyNames, object[] relationKeyValues) where TRelation : EntityBase, new();
        List<TRelation> GetRelationList<TRelation>(string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum compEnum) where TRelation : EntityBase, new();
        List<TRelation> GetRelationList<TRelation>(string relationKeyName, object relationKeyValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new();
        /// <summary>
        /// Takes both tableName and TRelation, so the row type and the table are given separately.
        /// </summary>
        List<TRelation> GetRelationList<TRelation>(string tableName, string relationKeyName, object relationKeyValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new();
        List<TRelation> GetRelationList<TRelation>(string[] relationKeyNames, object[] relationKeyValues, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new();
        List<TRelation> GetRelationList<TRelation>(string tableName, string[] relationKeyNames, object[] relationKeyValues, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new();
        List<TRelation> GetRelationList<TRelation>(string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum compEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new();
        List<TRelation> GetRelationList<TRelation>(string tableName, string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum compEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new();
        List<TRelation> GetRelationList<TRelation>(string tableName, string relationKeyName, object relationKeyValue) where TRelation : EntityBase, new();
        List<TRelation> GetRelationList<TRelation>(string tableName, string[] relationKeyNames, object[] relationKeyValues) where TRelation : EntityBase, new();
        List<TRelation> GetRelationList<TRelation>(string tableName, string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum compEnum) where TRelation : EntityBase, new();
        List<TRelation> GetRelationList<TRelation>(string relationKeyName, object relationKeyValue) where TRelation : EntityBase, new();

        /// <summary>
        /// Unlike the reading members, the Insert and Update overloads that take a TRelation
        /// instance require only EntityBase, with no new() constraint.
        /// </summary>
        bool InsertRelationEntity<TRelation>(TRelation relationEntity, string[] exCludeFields) where TRelation : EntityBase;
        bool InsertRelationEntity<TRelation>(TRelation relationEntity) where TRelation : EntityBase;
        /// <summary>
        /// Needs new() although no TRelation value is passed; only the type argument and raw names
        /// and values reach the method.
        /// </summary>
        bool UpdateRelationEntity<TRelation>(string fieldName, object fieldValue, string[] relationKeyNames, object[] relationKeyValues) where TRelation : EntityBase, new();
        bool UpdateRelationEntity<TRelation>(string[] fieldNames, object[] fieldValues, string[] relationKeyNames, object[] relationKeyValues) where TRelation : EntityBase, new();
        bool UpdateRelationEntity<TRelation>(TRelation relationEntity, string[] exCludeFields) where TRelation : EntityBase;
        bool UpdateRelationEntity<TRelation>(TRelation relationEntity) where TRelation : EntityBase;
        bool UpdateRelationEntity<TRelation>(string fieldName, object fieldValue, string relationKeyName, object relationKeyValue) where TRelation : EntityBase, new();
        bool UpdateRelationEntity<TRelation>(string[] fieldNames, object[] fieldValues, string relationKeyName, object relationKeyValue) where TRelation : EntityBase, new();
        /// <summary>
        /// Non-generic forms name the table as a string and update raw fields, with one or several
        /// key names.
        /// </summary>
        bool UpdateRelationEntity(string tableName, string fieldName, object fieldValue, string[] relationKeyNames, object[] relationKeyValues);
        bool UpdateRelationEntity(string tableName, string[] fieldNames, object[] fieldValues, string[] relationKeyNames, object[] relationKeyValues);
        bool UpdateRelationEntity(string tableName, string fieldName, object fieldValue, string relationKeyName, object relationKeyValue);
        bool UpdateRelationEntity(string tableName, string[] fieldNames, object[] fieldValues, string relationKeyName, object relationKeyValue);

        /// <summary>
        /// Like Delete, DeleteRelationEntity has no entity overload; it takes a generic or a
        /// tableName form, with or without a CompareEnum, or name and value arrays.
        /// </summary>
        bool DeleteRelationEntity<TRelation>(string fieldName, object fieldValue) where TRelation : EntityBase, new();
        bool DeleteRelationEntity<TRelation>(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum) where TRelation : EntityBase, new();
        bool DeleteRelationEntity(string tableName, string fieldName, object fieldValue);
        bool DeleteRelationEntity(string tableName, string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum);
        bool DeleteRelationEntity<TRelation>(string[] fieldNames, object[] fieldValues) where TRelation : EntityBase, new();
        bool DeleteRelationEntity(string tableName, string[] fieldNames, object[] fieldValues);

        /// <summary>
        /// Unlike CheckRecord, CheckRelationRecord takes one relation key name and value rather
        /// than key arrays.
        /// </summary>
        bool CheckRelationRecord(string tableName, string fieldName, object fieldValue, string relationKeyName, object relationKeyValue);
        bool CheckRelationRecord(string tableName, string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum, string relationKeyName, object relationKeyValue);

        /// <summary>
        /// GetRelationRow has no generic form; it returns a single untyped DataRow from a named
        /// table.
        /// </summary>
        DataRow GetRelationRow(string tableName, string relationKeyName, object relationKeyValue);
        DataRow GetRelationRow(string tableName, string[] relationKeyNames, object[] relationKeyValues);
        DataRow GetRelationRow(string tableName, string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum compEnum);
        DataRow GetRelationRow(string tableName, string relationKeyName, object relationKeyValue, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        DataRow GetRelationRow(string tableName, string[] relationKeyNames, object[] relationKeyValues, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        DataRow GetRelationRow(string tableName, string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum compEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum);

        /// <summary>
        /// fieldName comes before tableName here and in GetRelationMaxValue, while row, table,
        /// count and update members put tableName first; both are strings, so swapping them still
        /// compiles.
        /// </summary>
        object GetRelationScalar(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compEnum);
        object GetRelationScalar(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue);
        object GetRelationScalar(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        object GetRelationScalar(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        object GetRelationScalar(string fieldName, string tableName, string[] conditionFieldNames, object[] conditionFieldValues, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        object GetRelationScalar(string fieldName, string tableName, string[] conditionFieldNames, object[] conditionFieldValues);

        /// <summary>
        /// The DataTable counterpart of GetRelationRow, with the same six parameter shapes.
        /// </summary>
        DataTable GetRelationTable(string tableName, string relationKeyName, object relationKeyValue);
        DataTable GetRelationTable(string tableName, string[] relationKeyNames, object[] relationKeyValues);
        DataTable GetRelationTable(string tableName, string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum compEnum);
        DataTable GetRelationTable(string tableName, string relationKeyName, object relationKeyValue, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        DataTable GetRelationTable(string tableName, string[] relationKeyNames, object[] relationKeyValues, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        DataTable GetRelationTable(string tableName, string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum compEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum);

        /// <summary>
        /// Same parameters as the object-returning overloads above; TResult cannot be inferred from
        /// the arguments, so a call without an explicit type argument binds to the non-generic
        /// version.
        /// </summary>
        TResult GetRelationScalar<TResult>(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compEnum) where TResult : IConvertible;
        TResult GetRelationScalar<TResult>(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue) where TResult : IConvertible;
        TResult GetRelationScalar<TResult>(string fieldName, string tableName, string[] conditionFieldNames, object[] conditionFieldValues) where TResult : IConvertible;

        /// <summary>
        /// GetRelationSingle returns one TRelation, with a table taken from tableName or left to
        /// the TRelation type; the sort and CompareEnum forms come later in the interface.
        /// </summary>
        TRelation GetRelationSingle<TRelation>(string tableName, string relationKeyName, object relationKeyValue) where TRelation : EntityBase, new();
        TRelation GetRelationSingle<TRelation>(string relationKeyName, object relationKeyValue) where TRelation : EntityBase, new();
        TRelation GetRelationSingle<TRelation>(string[] relationKeyNames, object[] relationKeyValues) where TRelation : EntityBase, new();
        TRelation GetRelationSingle<TRelation>(string tableName, string[] relationKeyNames, object[] relationKeyValues) where TRelation : EntityBase, new();

        /// <summary>
        /// The overload with no condition takes only a field and a table.
        /// </summary>
        TResult GetRelationMaxValue<TResult>(string fieldName, string tableName) where TResult : IConvertible;
        TResult GetRelationMaxValue<TResult>(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compEnum) where TResult : IConvertible;
        TResult GetRelationMaxValue<TResult>(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue) where TResult : IConvertible;
        TResult GetRelationMaxValue<TResult>(string fieldName, string tableName, string[] conditionFieldNames, object[] conditionFieldValues) where TResult : IConvertible;


        /// <summary>
        /// Unlike the scalar members, the count members put tableName first.
        /// </summary>
        int GetRelationRecordCount(string tableName, string fieldName, object fieldValue);
        int GetRelationRecordCount(string tableName, string fieldName, object fieldValue, ScriptQuery.CompareEnum compEnum);
        int GetRelationRecordCount(string tableName, string[] fieldNames, object[] fieldValues);

        /// <summary>
        /// Sort-aware GetScalar overloads add a sort field and direction to the earlier condition
        /// shapes.
        /// </summary>
        TResult GetScalar<TResult>(string fieldName, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TResult : IConvertible;
        TResult GetScalar<TResult>(string fieldName, string conditionFieldName, object conditionFieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TResult : IConvertible;
        TResult GetScalar<TResult>(string fieldName, string[] conditionFieldNames, object[] conditionFieldValues, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TResult : IConvertible;

        /// <summary>
        /// Sort-aware generic GetRelationScalar overloads keep the fieldName-then-tableName order.
        /// </summary>
        TResult GetRelationScalar<TResult>(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TResult : IConvertible;
        TResult GetRelationScalar<TResult>(string fieldName, string tableName, string conditionFieldName, object conditionFieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TResult : IConvertible;
        TResult GetRelationScalar<TResult>(string fieldName, string tableName, string[] conditionFieldNames, object[] conditionFieldValues, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TResult : IConvertible;

        /// <summary>
        /// Sort and operator forms of GetRelationSingle, with and without tableName; the operator
        /// parameter here is named cpEnum.
        /// </summary>
        TRelation GetRelationSingle<TRelation>(string relationKeyName, object relationKeyValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new();
        TRelation GetRelationSingle<TRelation>(string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum cpEnum) where TRelation : EntityBase, new();
        TRelation GetRelationSingle<TRelation>(string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum cpEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new();
        TRelation GetRelationSingle<TRelation>(string tableName, string relationKeyName, object relationKeyValue, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new();
        TRelation GetRelationSingle<TRelation>(string tableName, string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum cpEnum) where TRelation : EntityBase, new();
        TRelation GetRelationSingle<TRelation>(string tableName, string relationKeyName, object relationKeyValue, ScriptQuery.CompareEnum cpEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new();
        TRelation GetRelationSingle<TRelation>(string[] relationKeyNames, object[] relationKeyValues, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new();
        TRelation GetRelationSingle<TRelation>(string tableName, string[] relationKeyNames, object[] relationKeyValues, string sortFieldName, ScriptQuery.SortEnum sortEnum) where TRelation : EntityBase, new();
    }
}
