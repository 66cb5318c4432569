/*
 * Declares the condition-based query contract that DataManager leaves abstract: lists, paged lists
 * and DataTables filtered by a caller-defined TCondition, each with an optional sort field and
 * direction.
 */
using System.Data;
using System.Collections.Generic;
using RallaDex.Common;
using RallaDex.DBAccess;
using static RallaDex.DBAccess.ScriptQuery;

namespace RallaDex.Entity
{
	public partial interface IDataManager<T, TCondition>:IDataAccess
	{
		List<T> GetList(TCondition condition);
		List<T> GetList(TCondition condition,string sortFieldName, SortEnum sortEnum);
		/// <summary>
		/// The paged variants take a Pagination object.
		/// </summary>
		List<T> GetPageList(TCondition condition, Pagination pagination);
		List<T> GetPageList(TCondition condition, Pagination pagination,string sortFieldName, SortEnum sortEnum);
		DataTable GetTable(TCondition condition);
		DataTable GetTable(TCondition condition,string sortFieldName, SortEnum sortEnum);
		DataTable GetPageTable(TCondition condition, Pagination pagination);
		DataTable GetPageTable(TCondition condition, Pagination pagination, string sortFieldName, SortEnum sortEnum);
	}
	
}
