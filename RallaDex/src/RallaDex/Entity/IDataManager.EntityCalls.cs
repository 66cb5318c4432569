/*
 * Declares the data-layer contract for entity type T on top of IDataAccess, covering typed single,
 * top-N, full and paged reads, writes and record checks. Unlike IBLLManager, its array arguments
 * are plain arrays without params, and its inserts, updates and deletes return bool.
 */
using System.Data;
using System.Collections.Generic;
using RallaDex.Common;
using RallaDex.DBAccess;

namespace RallaDex.Entity
{
    /// <summary>
    /// DataManage的接口
    /// 范型<T>:实体类的类型 范型<TCondition>:查询条件的类型
    /// </summary>
    public partial interface IDataManager<T, TCondition> : IDataAccess
        where T : class
    {
        /// <summary>
        /// TEntity is typed as IEntityBase, not T, so using it as the entity type needs a cast.
        /// </summary>
        IEntityBase TEntity { get; set; }
        /// <summary>
        /// Without params, ids must be a built array: GetSingle(5) does not compile, but
        /// GetSingle(new object[] { 5 }) does. A string[] also converts to object[] through array
        /// covariance.
        /// </summary>
        T GetSingle(object[] ids);
        T GetSingle(string[] fieldNames, object[] fieldValues);
        T GetSingle(string fieldName, object fieldValue);
        T GetSingle(string[] fieldName, object[] fieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        T GetSingle(string fieldName, object fieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        T GetSingle(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum);
        T GetSingle(string fieldName, object fieldValue,ScriptQuery.CompareEnum compareEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        List<T> GetTopList(int recordCount, string fieldName, object fieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        List<T> GetTopList(int recordCount, string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        List<T> GetTopList(int recordCount, string[] fieldNames, object[] fieldValues, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        /// <summary>
        /// selectFieldNames is not params here, so a call with only sort arguments binds to
        /// GetList(string, SortEnum), and a column list needs an explicit array.
        /// </summary>
        List<T> GetList(string sortFieldName, ScriptQuery.SortEnum sortEnum, string[] selectFieldNames);
        List<T> GetList(string conditionFieldName, object conditionFieldValue, ScriptQuery.CompareEnum compareEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum, string[] selectFieldNames);
        /// <summary>
        /// GetList("Status", 0) binds to GetList(string, SortEnum), because the constant 0 converts
        /// to the enum. Casting the value to object selects this overload.
        /// </summary>
        List<T> GetList(string fieldName, object fieldValue);
        List<T> GetList(string fieldName, object fieldValue, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        List<T> GetList(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum);
        List<T> GetList(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        List<T> GetList(string[] fieldNames, object[] fieldValues, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        List<T> GetList(string sortFieldName, ScriptQuery.SortEnum sortEnum);
        List<T> GetList();
        List<T> GetList(string[] fieldNames, object[] fieldValues);
        List<T> GetPageList(Pagination pagination);
        List<T> GetPageList(Pagination pagination, string sortFieldName, ScriptQuery.SortEnum sortEnum);
        /// <summary>
        /// Writes here return bool, whereas the matching IBLLManager members return void.
        /// </summary>
        bool Insert(T objEntity, string[] exCludeFields);
        bool Insert(T objEntity);
        bool Update(T objEntity, string[] conditionFieldNames, object[] conditionFieldValues);
        bool Update(T objEntity, string conditionFieldName, object conditionFieldValue);
        bool Update(T objEntity, string[] conditionFieldNames, object[] conditionFieldValues, string[] exCludeFields);
        bool Update(T objEntity, string conditionFieldName, object conditionFieldValue, string[] exCludeFields);
        bool Update(T objEntity, string[] exCludeFields);
        bool Update(T objEntity);
        bool Update(string fieldName, object fieldValue, object[] ids);
        bool Update(string[] fieldNames, object[] fieldValues, object[] ids);
        bool Delete(object[] ids);
        /// <summary>
        /// ids is a plain object[] here, so this overload and the CompareEnum one are told apart
        /// only by the type of the third argument.
        /// </summary>
        bool CheckRecord(string fieldName, object fieldValue, object[] ids);
        bool CheckRecord(string fieldName, object fieldValue, ScriptQuery.CompareEnum compareEnum, object[] ids);
    }
}
