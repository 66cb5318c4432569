/*
 * Serves as a generic base for table-backed entity repositories: it builds SQL on the inherited
 * Script query builder, runs it and maps the rows to T through DBHelper. A lazily created
 * prototype entity supplies the primary key names and the fallback table name, and single-row
 * reads clone it for each result. Each query method chains Select/From/Where/OrderBy on the shared
 * Script before executing it, and paged reads set PageIndex and PageSize first, then copy
 * RecordCount back once the query has run. Update methods check key names against the entity,
 * raise OnBeforeUpdate (which may cancel) and OnAfterUpdate around execution, and may point Script
 * at the entity's table for the call. Subclasses supply the condition-based queries.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using RallaDex.Common;
using RallaDex.DBAccess;
using static RallaDex.DBAccess.ScriptQuery;
using RallaDex.Handle;

namespace RallaDex.Entity
{
	/// <summary> 
	/// 数据层通用实现类
	/// <para>提供一些分页查询、单条数据查询、多条数据查询、删除、硬删除、状态更新等特殊方法</para>
	/// </summary>
	public abstract class DataManager<T,TCondition> : DataAccess,IDataManager<T, TCondition> where T : EntityBase ,new()
	{		
		/// <summary>
		/// Prototype entity, created on first TEntity access. It provides PrimaryKeyFields and the
		/// fallback table name, and it is cloned for every single-row result. Dispose sets it back
		/// to null.
		/// </summary>
		IEntityBase _tEntity=null;

		/// <summary>
		/// These condition-based queries are left to subclasses, which decide how a TCondition
		/// becomes a WHERE clause.
		/// </summary>
		public abstract List<T> GetList(TCondition condition);
		public abstract List<T> GetList(TCondition condition,string sortFieldName, SortEnum sortEnum);
		public abstract List<T> GetPageList(TCondition condition, Pagination pagination);
		public abstract List<T> GetPageList(TCondition condition, Pagination pagination,string sortFieldName, SortEnum sortEnum);
		public abstract DataTable GetTable(TCondition condition);
		public abstract DataTable GetTable(TCondition condition,string sortFieldName, SortEnum sortEnum);
		public abstract DataTable GetPageTable(TCondition condition, Pagination pagination);
		public abstract DataTable GetPageTable(TCondition condition, Pagination pagination, string sortFieldName, SortEnum sortEnum);

		/// <summary> 
		/// 构造函数
		/// </summary> 
		[MethodImpl(MethodImplOptions.NoInlining)]protected DataManager() : base() {}		
		/// <summary>
		/// Stays empty unless a table name is passed in or assigned. While it is blank, TableName
		/// falls back to the prototype entity's own table name.
		/// </summary>
		private string _tableName="";
		/// <summary> 
		/// 构造函数
		/// <para>初始化时传入表名</para>
		/// </summary> 
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected DataManager(string tableName):base(tableName){
			// The name is kept here as well as in the base, so the TableName override can prefer
			// it over the entity's table name.
			_tableName=tableName;
		}

		/// <summary> 
		/// 实体对象属性
		/// </summary>
		public virtual IEntityBase TEntity
		{
			// The replacement does not have to be a T. GetSingle casts its Clone() to T, so a
			// prototype of another type fails with InvalidCastException when a row is found.
			[MethodImpl(MethodImplOptions.NoInlining)]set{ _tEntity=value; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// A new T() is made only once and is then reused, so its key and table metadata
				// come from a default instance.
				if(_tEntity==null){ _tEntity=new T();}
				return _tEntity;
			}
		}
		
		/// <summary> 
		/// 数据访问表名，优先读取业务类初始化时传入的表名
		/// </summary> 
		public override string TableName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set{
				// The comparison ignores case, so assigning "ORDERS" when "orders" is stored
				// changes nothing, and the stored casing is kept.
				if(!value.Equals(_tableName,StringComparison.OrdinalIgnoreCase)){
					_tableName=value;	
					// scriptQuery can still be null if no query has been built yet. When it
					// exists, it is pointed at the new table so that later From() calls use it.
					if(scriptQuery!=null){scriptQuery.TableName=_tableName;}
				}
			}
			
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Whitespace counts as blank: a stored name of "  " trims to empty, and
				// TEntity.TableName is returned.
				if(string.IsNullOrEmpty(_tableName.Trim())){
					return TEntity.TableName;
				}else{
					return _tableName;
				}
			}
		}

		
		/// <summary> 
		/// 查询单个实体对象
		/// </summary>
		/// <param name="fieldNames">条件字段名</param>
		/// <param name="fieldValues">条件字段值</param>
		/// <returns>实体对象</returns> 
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual T GetSingle(string[] fieldNames,object[] fieldValues) {
			// From() takes no table argument, so the query reads from whatever table Script
			// currently holds. Names and values pair up by position in the WHERE clause.
			DataTable dt= Script.Select().ALL().From().Where(fieldNames,fieldValues).GetDataTable();
			// If nothing matches, the result stays default(T), which is null for this
			// class-constrained entity type. Callers must check for null.
			T t = default(T);
			if(dt.Rows.Count>0){
				// Only the first row is used. It is copied into a fresh clone of the prototype, so
				// the cached TEntity itself is never filled with row data.
				t=(T) TEntity.Clone();
				DBHelper.SetEntityByRow(t,dt.Rows[0]);
			}
			return t;
		}

		/// <summary> 
		/// 查询单个实体对象
		/// </summary>
		/// <param name="fieldName">条件字段名</param>
		/// <param name="fieldValue">条件字段值</param>
		/// <returns>实体对象</returns> 
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual T GetSingle(string fieldName,object fieldValue) {
			// Wraps the single name/value pair in one-element arrays and reuses the array
			// overload.
			return GetSingle(new string[]{fieldName},new object[]{fieldValue});
		}


		/// <summary> 
		/// 查询单个实体对象
		/// </summary>
		/// <param name="ids">主键值数组</param>
		/// <returns>实体对象</returns> 
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual T GetSingle(object[] ids) {
			// Matches by primary key, taking the key names from the prototype entity and the
			// values from ids by position.
			return getSingle(ids);
		}


		/// <summary> 
		///获取单个实体对象
		/// </summary>
		/// <param name="fieldName">需要查询的条件字段名</param>
		/// <param name="fieldValue">需要查询的条件字段值</param>
		/// <param name="sortFieldName">需要排序的字段名称</param>
		/// <param name="sortEnum">排序类型[asc|desc]</param>
		/// <returns>返回单个实体对象</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual T GetSingle(string[] fieldName, object[] fieldValue, string sortFieldName, SortEnum sortEnum)
		{
			// With a sort, "first row" becomes meaningful. For example, sorting a date field
			// descending returns the newest matching record, and ascending returns the oldest.
			DataTable dt= Script.Select().ALL().From().Where(fieldName,fieldValue).AddOrderBy().OrderBy(sortFieldName,sortEnum).GetDataTable();
			T t = default(T);
			if(dt.Rows.Count>0){
				t=(T) TEntity.Clone();
				DBHelper.SetEntityByRow(t,dt.Rows[0]);
			}
			return t;
		}

		/// <summary> 
		///获取单个实体对象
		/// </summary>
		/// <param name="fieldName">需要查询的条件字段名</param>
		/// <param name="fieldValue">需要查询的条件字段值</param>
		/// <param name="sortFieldName">需要排序的字段名称</param>
		/// <param name="sortEnum">排序类型[asc|desc]</param>
		/// <returns>返回单个实体对象</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual T GetSingle(string fieldName, object fieldValue, string sortFieldName, SortEnum sortEnum)
		{
			// Same as the array form, but with a single equality condition, then sorted, and only
			// the first row is mapped.
			DataTable dt= Script.Select().ALL().From().Where(fieldName,fieldValue).AddOrderBy().OrderBy(sortFieldName,sortEnum).GetDataTable();
			T t = default(T);
			if(dt.Rows.Count>0){
				t=(T) TEntity.Clone();
				DBHelper.SetEntityByRow(t,dt.Rows[0]);
			}
			return t;
		}


		/// <summary> 
		///根据查询条件获取单个实体对象
		/// </summary>
		/// <param name="fieldName">需要查询的条件字段名</param>
		/// <param name="fieldValue">需要查询的条件字段值</param>
		/// <param name="compareEnum">操作符类型[Equal|NotEqual|Greater|GreaterEqual|Less|LessEqual]</param>
		/// <returns>返回单个实体对象</returns> 
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual T GetSingle(string fieldName, object fieldValue, CompareEnum compareEnum)
		{
			// Unlike the equality overloads, the condition uses the given operator. For example,
			// Greater with 100 returns the first row whose field is above 100, and without a sort
			// the order is whatever the database returns.
			DataTable dt= Script.Select().ALL().From().Where(fieldName,fieldValue,compareEnum).GetDataTable();
			T t = default(T);
			if(dt.Rows.Count>0){
				t=(T) TEntity.Clone();
				DBHelper.SetEntityByRow(t,dt.Rows[0]);
			}
			return t;
		}

		/// <summary>
		///根据查询条件获取单个实体对象
		/// </summary>
		/// <param name="fieldName">需要查询的条件字段名</param>
		/// <param name="fieldValue">需要查询的条件字段值</param>
		/// <param name="compareEnum">操作符类型[Equal|NotEqual|Greater|GreaterEqual|Less|LessEqual]</param>
		/// <param name="sortFieldName">需要排序的字段名称</param>
		/// <param name="sortEnum">排序类型[asc|desc]</param>
		/// <returns>返回单个实体对象</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual T GetSingle(string fieldName, object fieldValue, CompareEnum compareEnum, string sortFieldName, SortEnum sortEnum)
		{
			// This combines an operator condition with a sort, so with Greater and a descending
			// sort it returns the largest value above the threshold.
			DataTable dt= Script.Select().ALL().From().Where(fieldName,fieldValue,compareEnum).AddOrderBy().OrderBy(sortFieldName,sortEnum).GetDataTable();
			T t = default(T);
			if(dt.Rows.Count>0){
				t=(T) TEntity.Clone();
				DBHelper.SetEntityByRow(t,dt.Rows[0]);
			}
			return t;
		}

		/// <summary>
		/// 根据查询条件获取指定数量的实体对象集合
		/// </summary>
		/// <param name="recordCount">查询的数量</param>
		/// <param name="fieldName">需要查询的条件字段名</param>
		/// <param name="fieldValue">需要查询的条件字段值</param>
		/// <param name="sortFieldName">需要排序的字段名称</param>
		/// <param name="sortEnum">排序类型</param>
		/// <returns>返回实体对象集合</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual List<T> GetTopList(int recordCount, string fieldName, object fieldValue, string sortFieldName, SortEnum sortEnum)
		{
			// Passes CompareEnum.Equal and reuses the operator overload.
			return this.GetTopList(recordCount,fieldName,fieldValue,CompareEnum.Equal, sortFieldName, sortEnum);			
		}


		/// <summary>
		/// 根据查询条件获取指定数量的实体对象集合
		/// </summary>
		/// <param name="recordCount">查询的数量</param>
		/// <param name="fieldName">需要查询的条件字段名</param>
		/// <param name="fieldValue">需要查询的条件字段值</param>
		/// <param name="sortFieldName">需要排序的字段名称</param>
		/// <param name="sortEnum">排序类型[asc|desc]</param>
		/// <param name="compareEnum">比较运算符</param>
		/// <returns>返回实体对象集合</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual List<T> GetTopList(int recordCount, string fieldName, object fieldValue,CompareEnum compareEnum ,string sortFieldName, SortEnum sortEnum)
		{
			// SelectTop(recordCount) caps the row count. The ORDER BY decides which rows fall
			// inside the cap, so recordCount 5 with descending sort gives the five highest.
			DataTable dt= Script.SelectTop(recordCount).ALL().From().Where(fieldName,fieldValue,compareEnum).AddOrderBy().OrderBy(sortFieldName,sortEnum).GetDataTable();
			return GetList(dt);
		}

		
		/// <summary>
		/// 获取指定数量的实体对象集合
		/// </summary>
		/// <param name="recordCount">返回的最大记录数</param>
		/// <param name="fieldNames">需要查询的条件字段集合</param>
		/// <param name="fieldValues">需要查询的条件字段值集合</param>
		/// <param name="sortFieldName">需要排序的字段名称</param>
		/// <param name="sortEnum">排序类型[asc|desc]</param>
		/// <returns>返回实体对象集合</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual List<T> GetTopList(int recordCount, string[] fieldNames, object[] fieldValues, string sortFieldName, SortEnum sortEnum)
		{
			// Top-N with several equality conditions. fieldNames and fieldValues are matched by
			// position.
			DataTable dt= Script.SelectTop(recordCount).ALL().From().Where(fieldNames,fieldValues).AddOrderBy().OrderBy(sortFieldName,sortEnum).GetDataTable();
			return GetList(dt);
		}

		
		/// <summary>
		/// 根据查询条件获取实体对象集合
		/// </summary>
		/// <param name="sortFieldName">需要排序的字段名称</param>
		/// <param name="sortEnum">排序类型[asc|desc]</param>
		/// <param name="selectFieldNames">需要查询的字段集合</param>
		/// <returns>返回实体对象集合</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual List<T> GetList(string sortFieldName, SortEnum sortEnum, string[] selectFieldNames)
		{
			// The first Select() starts the statement, and Select(selectFieldNames) then limits
			// the columns to the listed fields instead of ALL(). There is no WHERE, so every row
			// of the table is read.
			DataTable dt=Script.Select().Select(selectFieldNames).From().AddOrderBy().OrderBy(sortFieldName, sortEnum).GetDataTable();
			return GetList(dt);
		}

		/// <summary>
		/// 根据查询条件获取实体对象集合
		/// </summary>
		/// <param name="conditionFieldName">查询条件字段名</param>
		/// <param name="conditionFieldValue">查询条件字段值</param>
		/// <param name="compareEnum">比较运算符</param>
		/// <param name="sortFieldName">需要排序的字段名称</param>
		/// <param name="sortEnum">排序类型[asc|desc]</param>
		/// <param name="selectFieldNames">需要查询的字段集合</param>
		/// <returns>返回实体对象集合</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual List<T> GetList(string conditionFieldName, object conditionFieldValue,CompareEnum compareEnum, string sortFieldName, SortEnum sortEnum, string[] selectFieldNames)
		{
			// Column projection with a single operator-based condition, then sorted.
			DataTable dt=Script.Select().Select(selectFieldNames).From().Where(conditionFieldName,conditionFieldValue,compareEnum).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetDataTable();
			return GetList(dt);
		}
		
		/// <summary>
		/// 根据查询条件获取实体对象集合
		/// </summary>
		/// <param name="fieldName">条件字段名</param>
		/// <param name="fieldValue">条件字段值</param>
		/// <returns>返回实体对象集合</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual List<T> GetList(string fieldName, object fieldValue)
		{
			// Plain equality filter with no sort, so row order is whatever the database returns.
			DataTable dt=Script.Select().ALL().From().Where(fieldName, fieldValue).GetDataTable();
			return GetList(dt);
		}


		/// <summary> 
		///根据查询条件获取实体对象集合
		/// </summary>
		/// <param name="fieldName">需要查询的条件字段名</param>
		/// <param name="fieldValue">需要查询的条件字段值</param>
		/// <param name="sortFieldName">需要排序的字段名称</param>
		/// <param name="sortEnum">排序类型[asc|desc]</param>
		/// <returns>返回实体对象集合</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual List<T> GetList(string fieldName, object fieldValue, string sortFieldName, SortEnum sortEnum)
		{
			// Equality filter followed by ORDER BY on the given field.
			DataTable dt=Script.Select().ALL().From().Where(fieldName,fieldValue).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetDataTable();
			return GetList(dt);
		}

		/// <summary> 
		///根据查询条件获取实体对象集合
		/// </summary>
		/// <param name="fieldName">需要查询的条件字段名</param>
		/// <param name="fieldValue">需要查询的条件字段值</param>
		/// <param name="compareEnum">比较运算符</param>
		/// <returns>返回实体对象集合</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual List<T> GetList(string fieldName, object fieldValue, CompareEnum compareEnum)
		{
			// Operator-based filter with no sort.
			DataTable dt=Script.Select().ALL().From().Where(fieldName,fieldValue,compareEnum).GetDataTable();
			return GetList(dt);
		}

		/// <summary> 
		///根据查询条件获取实体对象集合
		/// </summary>
		/// <param name="fieldName">需要查询的条件字段名</param>
		/// <param name="fieldValue">需要查询的条件字段值</param>
		/// <param name="compareEnum">比较运算符</param>
		/// <param name="sortFieldName">需要排序的字段名称</param>
		/// <param name="sortEnum">排序类型[asc|desc]</param>
		/// <returns>返回实体对象集合</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual List<T> GetList(string fieldName, object fieldValue,CompareEnum compareEnum, string sortFieldName, SortEnum sortEnum)
		{
			// Operator-based filter followed by ORDER BY.
			DataTable dt=Script.Select().ALL().From().Where(fieldName,fieldValue,compareEnum).AddOrderBy().OrderBy(sortFieldName, sortEnum).GetDataTable();
			return GetList(dt);
		}

		/// <summary> 
		///根据查询条件获取实体对象集合
		/// </summary>
		/// <param name="fieldNames">需要查询的条件字段名数组</param>
		/// <param name="fieldValues">需要查询的条件字段值数组</param>
		/// <param name="sortFieldName">需要排序的字段名称</param>
		/// <param name="sortEnum">排序类型[asc|desc]</param>
		/// <returns>返回实体对象集合</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual List<T> GetList(string[] fieldNames,object[] fieldValues, string sortFieldName, SortEnum sortEnum)
		{
			// Several equality conditions, paired by position, followed by ORDER BY.
			DataTable dt = Script.Select().ALL().From().Where(fieldNames,fieldValues).AddOrderBy().OrderBy(sortFieldName,sortEnum).GetDataTable();
			return this.GetList(dt);
		}

		
		/// <summary> 
		///获取表下所有记录
		/// </summary>
		/// <param name="sortFieldName">需要排序的字段名称</param>
		/// <param name="sortEnum">排序类型[asc|desc]</param>
		/// <returns>返回实体对象集合</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual List<T> GetList(string sortFieldName, SortEnum sortEnum)
		{
			// Reads the whole table with no WHERE, ordered by the given field.
			DataTable dt=Script.Select().ALL().From().AddOrderBy().OrderBy(sortFieldName, sortEnum).GetDataTable();
			return GetList(dt);
		}		
		/// <summary> 
		///获取表下所有记录
		/// </summary>
		/// <returns>返回实体对象集合</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual List<T> GetList()
		{
			// Delegates to the private getList, which reads the whole table without ordering.
			return getList();
		}
		/// <summary> 
		///根据查询条件获取实体对象集合
		/// </summary>
		/// <param name="fieldNames">需要查询的条件字段名数组</param>
		/// <param name="fieldValues">需要查询的条件字段值数组</param>
		/// <returns>返回实体对象集合</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual List<T> GetList(string[] fieldNames,object[] fieldValues)
		{
			// Several equality conditions with no sort.
			DataTable dt = Script.Select().ALL().From().Where(fieldNames,fieldValues).GetDataTable();
			return this.GetList(dt);
		}

		/// <summary> 
		///分页获取实体对象集合
		///</summary>    
		/// <param name="pagination">分页参数实体对象</param>        
		/// <param name="sortFieldName">需要排序的字段名称</param>
		/// <param name="sortEnum">排序类型[asc|desc]</param>
		/// <returns>返回实体对象集合</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual List<T> GetPageList(Pagination pagination, string sortFieldName, SortEnum sortEnum)
		{
			// The statement is only built here. Paging values must be set on Script before
			// GetDataTable runs it, or the whole ordered table would be read.
			Script.Select().ALL().From().AddOrderBy().OrderBy(sortFieldName,sortEnum);
			Script.PageIndex = pagination.PageIndex;
			Script.PageSize=pagination.PageSize;
			List<T> list= GetList(Script.GetDataTable());
			// RecordCount is read after execution, so it reflects the query just run. It is
			// written back into the caller's pagination object as the total row count.
			pagination.RecordCount=Script.RecordCount;
			return list;
		}
		
		/// <summary> 
		/// 分页获取实体对象集合
		/// </summary>    
		/// <param name="pagination">分页参数实体对象</param>    
		/// <returns>返回实体对象集合</returns>  
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual List<T> GetPageList(Pagination pagination)
		{
			// Unordered paging, delegated to the private getPageList.
			return getPageList(pagination);
		}

		/// <summary> 
		/// 插入新对象，将自动忽略自增量字段值插入
		/// </summary>    
		/// <param name="objEntity">要插入的实体对象</param>
		/// <param name="exCludeFields">要排除插入的字段</param>
		/// <returns>是否插入成功</returns> 
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool Insert(T objEntity,string[] exCludeFields)
		{
			// Delegates to the base class's InsertInternal with the caller's exclusion list.
			return this.InsertInternal<T>(objEntity,exCludeFields);
		}

		/// <summary> 
		/// 插入新对象，将自动忽略自增量字段值插入
		/// </summary>    
		/// <param name="objEntity">要插入的实体对象</param>        
		/// <returns>是否插入成功</returns> 
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool Insert(T objEntity)
		{
			// A null exclusion list is passed, so InsertInternal decides which fields to skip on
			// its own.
			return this.InsertInternal<T>(objEntity, null);
		}


		///<summary>
		///以a.Equals(b)为基准，更新对象中与修改之初的对象值存在差异的部分
		/// <para>参数必须成对出现，对应两个的主键数量一致</para>
		/// <para>方法中已过滤自增量字段</para>
		///</summary>    
		///<param name="objEntity">需更新的实体对象</param>
		///<param name="conditionFieldNames">表中作为条件的字段名数组</param>
		///<param name="conditionFieldValues">表中作为条件的字段值数组</param>
		///<returns>是否更新成功</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool Update(T objEntity,string[] conditionFieldNames,object[] conditionFieldValues)
		{
			// The condition names must be the entity's primary key names, in the same order and
			// count, compared ignoring case. Keys {"Id","Ver"} accept {"id","VER"}, while
			// {"Ver","Id"} throws at index 0.
			if(objEntity.PrimaryKeyFields.Length==0){throw new ArgumentException("指定实体的没有设置主键","conditionFieldNames,conditionFieldValues");}
			if(objEntity.PrimaryKeyFields.Length!=conditionFieldNames.Length){throw new ArgumentException("指定实体的主键数量和指定的conditionFieldNames名称数组中的项数不一致","conditionFieldNames");}
			for(int i=0;i<objEntity.PrimaryKeyFields.Length;i++){
				if(!objEntity.PrimaryKeyFields[i].Equals(conditionFieldNames[i],StringComparison.OrdinalIgnoreCase)){
					throw new ArgumentException("指定实体的主键第"+i+"项“"+objEntity.PrimaryKeyFields[i]+"”和指定的conditionFieldNames名称数组中第"+i+"项“"+conditionFieldNames[i]+"”不一致","conditionFieldNames");
				}
			}
			//##############  更新之前   ############
			Script.TableName=objEntity.TableName;
			// Script is pointed at the entity's own table for this statement. The finally block
			// below restores the manager's table whether the update succeeds, is cancelled or
			// throws.
			try{
				// Builds an UPDATE that skips the auto-increment field. The argument carries the
				// statement text from .Value, but passes no entity, so handlers see only the SQL
				// in this overload.
				UpdateHandleArg arg =new UpdateHandleArg(Script.Update(objEntity,new string[]{objEntity.AutoIncrements}).Where(conditionFieldNames,conditionFieldValues).Value,null);
				// A before-update handler can set Cancel to stop execution. It can also set
				// IsFail, which decides the return value of a cancelled update.
				OnBeforeUpdate(arg);
				if(arg.Cancel)
				{
					// Clear throws away the built statement, so the next query on the shared
					// Script does not start from this one. A cancel without IsFail returns true.
					Script.Clear();
					return !arg.IsFail;
				}
				// ExecuteNonQuery's result becomes the return value. IsFail is set from it before
				// OnAfterUpdate runs, so after-handlers can see whether the update failed.
				bool isSuccess=Script.ExecuteNonQuery();
				//##############  更新之后   ############
				arg.IsFail=!isSuccess;
				OnAfterUpdate(arg);
				return isSuccess;
			}finally{
				// TableName resolves to the stored name or the entity's table name, so Script goes
				// back to this manager's default table.
				Script.TableName=TableName;
			}
		}
		///<summary>
		///以a.Equals(b)为基准，更新对象中与修改之初的对象值存在差异的部分
		/// <para>参数必成对出现，对应两个的主键数量一致</para>
		/// <para>方法中已过滤自增量字段</para>
		///</summary>    
		///<param name="objEntity">需更新的实体对象</param>
		///<param name="conditionFieldName">表中作为条件的字段名</param>
		///<param name="conditionFieldValue">表中作为条件的字段值</param>
		///<returns>是否更新成功</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool Update(T objEntity,string conditionFieldName,object conditionFieldValue)
		{
			// This overload accepts only entities with exactly one primary key, and
			// conditionFieldName must name it, ignoring case. Entities with composite keys must
			// use the array overload.
			if(objEntity.PrimaryKeyFields.Length==0){throw new ArgumentException("指定实体的没有设置主键","conditionFieldName,conditionFieldValue");}
			if(objEntity.PrimaryKeyFields.Length>1){throw new ArgumentException("指定实体的有多个主键,本方法只适用于单个主键的实体更新","conditionFieldName");}
			if(!objEntity.PrimaryKeyFields[0].Equals(conditionFieldName,StringComparison.OrdinalIgnoreCase)){
				throw new ArgumentException("指定实体的主键不为“"+conditionFieldName+"”","conditionFieldName");
			}
			//##############  更新之前   ############
			Script.TableName=objEntity.TableName;
			try{
				// Unlike the array overload, the entity itself is passed to the handlers along
				// with the statement text.
				UpdateHandleArg arg =new UpdateHandleArg(Script.Update(objEntity,new string[]{objEntity.AutoIncrements}).Where(conditionFieldName,conditionFieldValue).Value,objEntity);
				OnBeforeUpdate(arg);
				if(arg.Cancel)
				{
					// A cancelled update clears the shared Script and returns the inverse of the
					// handler's IsFail.
					Script.Clear();
					return !arg.IsFail;
				}
				// Runs the update and then raises the after-hook with the outcome.
				bool isSuccess=Script.ExecuteNonQuery();
				//##############  更新之后   ############
				arg.IsFail=!isSuccess;
				OnAfterUpdate(arg);
				return isSuccess;
			}finally{
				// Restores the manager's table after the temporary switch to the entity's table.
				Script.TableName=TableName;
			}
		}
		
		///<summary>
		///以a.Equals(b)为基准，更新对象中与修改之初的对象值存在差异的部分
		///</summary>    
		///<param name="objEntity">需更新的实体对象</param>
		///<param name="conditionFieldNames">表中作为条件的字段名数组</param>
		///<param name="conditionFieldValues">表中作为条件的字段值数组，条件id的值是你未修改的值(用于标识用)</param>
		///<param name="exCludeFields">排除检验更新的字段</param>
		///<returns>是否更新成功</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool Update(T objEntity,string[] conditionFieldNames,object[] conditionFieldValues,string[] exCludeFields)
		{
			// Uses the same key validation as the plain array overload: the names must match in
			// count, order and spelling, ignoring case.
			if(objEntity.PrimaryKeyFields.Length==0){throw new ArgumentException("指定实体的没有设置主键","conditionFieldNames,conditionFieldValues");}
			if(objEntity.PrimaryKeyFields.Length!=conditionFieldNames.Length){throw new ArgumentException("指定实体的主键数量和指定的conditionFieldNames名称数组中的项数不一致","conditionFieldNames");}
			for(int i=0;i<objEntity.PrimaryKeyFields.Length;i++){
				if(!objEntity.PrimaryKeyFields[i].Equals(conditionFieldNames[i],StringComparison.OrdinalIgnoreCase)){
					throw new ArgumentException("指定实体的主键第"+i+"项“"+objEntity.PrimaryKeyFields[i]+"”和指定的conditionFieldNames名称数组中第"+i+"项“"+conditionFieldNames[i]+"”不一致","conditionFieldNames");
				}
			}
			// The auto-increment field is always added to the exclusions once. With exCludeFields
			// {"CreateTime"} and AutoIncrements "Id", the list becomes {"CreateTime","Id"}. With
			// {"ID"} it stays {"ID"}, because the check ignores case.
			List<string> excludes=new List<string>();
			if(exCludeFields==null){
				excludes.Add(objEntity.AutoIncrements);
			}else{
				excludes.AddRange(exCludeFields);
				bool hasAuto=false;
				foreach(string _field in exCludeFields){
					if(_field.Equals(objEntity.AutoIncrements,StringComparison.OrdinalIgnoreCase)){
						hasAuto=true;
						break;
					}
				}
				if(!hasAuto){
					excludes.Add(objEntity.AutoIncrements);
				}
			}
			Script.TableName=objEntity.TableName;
			try{
				// The merged exclusions remove those fields from the SET list, and the WHERE
				// clause uses the key values supplied in conditionFieldValues.
				UpdateHandleArg arg = new UpdateHandleArg(Script.Update(objEntity, excludes.ToArray()).Where(conditionFieldNames, conditionFieldValues).Value,objEntity);
				OnBeforeUpdate(arg);
				if (arg.Cancel)
				{
					// A cancelled update clears the statement, and its result comes from IsFail.
					Script.Clear();
					return !arg.IsFail;
				}
				// Runs the update. IsFail reflects the execution result when OnAfterUpdate is
				// raised.
				bool isSuccess = Script.ExecuteNonQuery();
				arg.IsFail = !isSuccess;
				OnAfterUpdate(arg);
				return isSuccess;
			}finally{
				// Restores the manager's default table on every path.
				Script.TableName=TableName;
			}
		} 
		
		///<summary>
		///以a.Equals(b)为基准，更新对象中与修改之初的对象值存在差异的部分
		/// <para>参数只用于指定条件字段的名称</para> 
		///</summary>    
		///<param name="objEntity">需更新的实体对象</param>
		///<param name="conditionFieldName">表中作为条件的字段名</param>
		///<param name="conditionFieldValue">表中作为条件的字段值</param>
		///<param name="exCludeFields">排除检验更新的字段</param>
		///<returns>是否更新成功</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool Update(T objEntity,string conditionFieldName,object conditionFieldValue,string[] exCludeFields)
		{
			// Single-key variant: the entity must have exactly one primary key, and
			// conditionFieldName must equal it, ignoring case.
			if(objEntity.PrimaryKeyFields.Length==0){throw new ArgumentException("指定实体的没有设置主键","conditionFieldName,conditionFieldValue");}
			if(objEntity.PrimaryKeyFields.Length>1){throw new ArgumentException("指定实体的有多个主键,本方法只适用于单个主键的实体更新","conditionFieldName");}
			if(!objEntity.PrimaryKeyFields[0].Equals(conditionFieldName,StringComparison.OrdinalIgnoreCase)){
				throw new ArgumentException("指定实体的主键不为“"+conditionFieldName+"”","conditionFieldName");
			}
			// Merges the exclusions the same way as the array overload, so the auto-increment
			// field is present exactly once unless the caller already listed it.
			List<string> excludes=new List<string>();
			if(exCludeFields==null){
				excludes.Add(objEntity.AutoIncrements);
			}else{
				excludes.AddRange(exCludeFields);
				bool hasAuto=false;
				foreach(string _field in exCludeFields){
					if(_field.Equals(objEntity.AutoIncrements,StringComparison.OrdinalIgnoreCase)){
						hasAuto=true;
						break;
					}
				}
				if(!hasAuto){
					excludes.Add(objEntity.AutoIncrements);
				}
			}
			Script.TableName=objEntity.TableName;
			try{
				// The update skips the excluded fields, filters on the single key, and passes the
				// entity to the handlers.
				UpdateHandleArg arg = new UpdateHandleArg(Script.Update(objEntity, excludes.ToArray()).Where(conditionFieldName, conditionFieldValue).Value,objEntity);
				OnBeforeUpdate(arg);
				if (arg.Cancel)
				{
					// A cancelled update discards the statement and returns !IsFail.
					Script.Clear();
					return !arg.IsFail;
				}
				// Executes the statement and then reports the outcome through OnAfterUpdate.
				bool isSuccess = Script.ExecuteNonQuery();
				arg.IsFail = !isSuccess;
				OnAfterUpdate(arg);
				return isSuccess;
			}finally{
				// Puts Script back on the manager's table after the temporary switch.
				Script.TableName=TableName;
			}
		}

		/// <summary> 
		/// 以a.Equals(b)为基准，更新对象中与修改之初的对象值存在差异的部分
		/// </summary>  
		/// <param name="objEntity">需要更新的对象</param>
		/// <param name="exCludeFields">表中排除更新的字段名数组</param>
		/// <returns>是否更新成功</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool Update(T objEntity,string[] exCludeFields)
		{
			// Delegates to the base class's UpdateInternal, which works out the condition and
			// changed fields itself.
			return this.UpdateInternal<T>(objEntity,exCludeFields);
		}

		/// <summary> 
		/// 以a.Equals(b)为基准，更新对象中与修改之初的对象值存在差异的部分
		/// </summary>   
		/// <param name="objEntity">需要更新的对象</param>
		/// <returns>是否更新成功</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool Update(T objEntity)
		{
			// Passes a null exclusion list to UpdateInternal.
			return this.UpdateInternal<T>(objEntity, null);
		}


		/// <summary> 
		/// 更新表中的指定字段
		/// </summary>    
		/// <param name="fieldNames">表中需要更新的字段名</param>
		/// <param name="fieldValues">表中需要更新的字段值</param>
		/// <param name="ids">表中primaryKeys字段的值数组</param>
		/// <returns>是否更新成功</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool Update(string[] fieldNames,object[] fieldValues,object[] ids)
		{
			// The key names come from the prototype entity, and ids must supply their values in
			// the same order. Script's table is not switched here, so the update runs against the
			// manager's current table.
			if(TEntity.PrimaryKeyFields.Length==0){throw new ArgumentException("无主键的实体不能使用此操作","OnText");}	
			// The SET list pairs fieldNames with fieldValues by position. No entity is attached to
			// the handler argument.
			UpdateHandleArg arg = new UpdateHandleArg(Script.Update(fieldNames, fieldValues).Where(TEntity.PrimaryKeyFields, ids).Value,null);
			OnBeforeUpdate(arg);
			if (arg.Cancel)
			{
				// If a handler cancels, the statement is cleared and IsFail decides the result.
				Script.Clear();
				return !arg.IsFail;
			}
			// Executes and then raises the after-hook with the failure flag set.
			bool isSuccess = Script.ExecuteNonQuery();
			arg.IsFail = !isSuccess;
			OnAfterUpdate(arg);
			return isSuccess;
		}

		/// <summary> 
		/// 更新表中的指定字段
		/// </summary>    
		/// <param name="fieldName">表中需要更新的字段名</param>
		/// <param name="fieldValue">表中需要更新的字段值</param>
		/// <param name="ids">表中primaryKeys字段的值数组</param>
		/// <returns>是否更新成功</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool Update(string fieldName,object fieldValue,object[] ids)
		{
			// Single-field form of the keyed update. The key names and table come from the
			// manager, not from an entity argument.
			if(TEntity.PrimaryKeyFields.Length==0){throw new ArgumentException("无主键的实体不能使用此操作","OnText");}	
			UpdateHandleArg arg = new UpdateHandleArg(Script.Update(new string[]{fieldName}, new object[]{fieldValue}).Where(TEntity.PrimaryKeyFields, ids).Value,null);
			OnBeforeUpdate(arg);
			if (arg.Cancel)
			{
				// A cancelled update clears the shared Script before returning.
				Script.Clear();
				return !arg.IsFail;
			}
			// Executes and reports the outcome to the after-update handlers.
			bool isSuccess = Script.ExecuteNonQuery();
			arg.IsFail = !isSuccess;
			OnAfterUpdate(arg);
			return isSuccess;
		}

		/// <summary> 
		///删除表中的记录
		/// </summary>
		/// <param name="ids">表中primaryKeys字段的值数组</param>
		/// <returns>是否删除成功</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool Delete(object[] ids) 
		{			
			// The key check and the actual delete happen in deleteThread.
			return deleteThread(ids);
		}
		
		/// <summary> 
		///检查指定的记录是否存在
		/// </summary>
		/// <param name="fieldName">相应字段名</param>
		/// <param name="fieldValue">相应字段值</param>
		/// <param name="ids">非此条件下的主键值(用于编辑后的重复检查)</param>
		/// <returns>是否存在</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool CheckRecord(string fieldName,object fieldValue,object[] ids)
		{
			// Counts rows whose field matches, minus the row whose key equals ids; any other
			// match returns true.
			int count = Convert.ToInt32(Script.Select().Count("*").From().Where(fieldName,fieldValue).GetScalar());
			// Adds the key filter to the same condition, so selfCount is the number of matches
			// that are the record identified by ids. With count 1 and selfCount 1 (only itself)
			// the result is false, and with count 2 and selfCount 1 it is true.
			int selfCount = Convert.ToInt32(Script.Select().Count("*").From().Where(fieldName,fieldValue).Where(TEntity.PrimaryKeyFields,ids).GetScalar());
			return (count-selfCount>0);
		}

		/// <summary> 
		///检查指定的记录是否存在
		/// </summary>
		/// <param name="fieldName">相应字段名</param>
		/// <param name="fieldValue">相应字段值</param>
		/// <param name="compareEnum">操作符类型[=|!=|>|>=|<|<=]</param>
		/// <param name="ids">非此条件下的主键值(用于编辑后的重复检查)</param>
		/// <returns>是否存在</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool CheckRecord(string fieldName,object fieldValue,CompareEnum compareEnum,object[] ids)
		{
			// Counts all rows whose field meets the operator condition.
			int count = Convert.ToInt32(Script.Select().Count("*").From().Where(fieldName,fieldValue,compareEnum).GetScalar());
			// Narrows the same operator condition to the record with these keys. A match that is
			// only the edited record itself is not reported as a duplicate.
			int selfCount = Convert.ToInt32(Script.Select().Count("*").From().Where(fieldName,fieldValue,compareEnum).Where(TEntity.PrimaryKeyFields,ids).GetScalar());
			return (count-selfCount>0);
		}
		
		#region 受保护的成员，供本类使用
		
		/// <summary> 
		/// 释放或重置非托管资源
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Dispose()
		{
			// The prototype is released before the base class disposes, so any later TEntity
			// access would create a new T.
			_tEntity=null;
			base.Dispose();
		}	
		#endregion
		
		#region 私有成员，供本类使用
		 
		/// <summary> 
		/// 查询单个实体对象
		/// </summary>
		/// <param name="ids">表中primaryKeys字段的值数组</param>
		/// <returns>假如，没有返回null，反之，返回对象</returns> 
		[MethodImpl(MethodImplOptions.NoInlining)]
		private T getSingle(object[] ids) {
			// This method works only for entities with primary keys. ids is matched by position
			// against PrimaryKeyFields, and a null result means no row matched.
			if(TEntity.PrimaryKeyFields.Length==0){throw new ArgumentException("无主键的实体不能使用此操作","OnText");}
			DataTable dt=Script.Select().ALL().From().Where(TEntity.PrimaryKeyFields, ids).GetDataTable();
			T t = default(T);
			if(dt.Rows.Count>0){
				// The row is copied into a fresh clone of the prototype, not into the prototype
				// itself.
				t=(T) TEntity.Clone();
				DBHelper.SetEntityByRow(t,dt.Rows[0]);
			}
			return t;
		}
		
		/// <summary> 
		///获取实体对象集合
		/// </summary>
		/// <returns>返回实体对象集合</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private List<T> getList() 
		{
			// Reads every row and column of the current table with no filter or sort.
			DataTable dt=Script.Select().ALL().From().GetDataTable();
			return GetList(dt);
		}

		/// <summary> 
		///分页获取实体对象集合
		///</summary>    
		/// <param name="pagination">分页参数实体对象</param>        
		/// <returns>返回实体对象集合</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private List<T> getPageList(Pagination pagination)
		{
			// No ORDER BY is added, so how rows split across pages depends on the order the
			// database returns them in.
			Script.Select().ALL().From();
			Script.PageIndex = pagination.PageIndex;
			Script.PageSize=pagination.PageSize;
			// The paging values are set before this call, and the total count is read after it.
			List<T> list= GetList(Script.GetDataTable());
			pagination.RecordCount=Script.RecordCount;
			return list;
		}

		/// <summary> 
		///删除表中的记录
		/// </summary>
		/// <param name="ids">表中primaryKeys字段的值数组</param>
		/// <returns>是否删除成功</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool deleteThread(object[] ids) 
		{			
			// Checks for primary keys, then hands the key names and positional ids to the base
			// class's Delete.
			if(TEntity.PrimaryKeyFields.Length==0){throw new ArgumentException("没有主键的实体对象不能进行此操作","OnText");}				
			return base.Delete(TEntity.PrimaryKeyFields,ids);
		}		

		/// <summary> 
		/// 将DataTable转成实体对象集合
		/// </summary>
		/// <param name="dt">需要转换的内存虚拟表</param>
		/// <returns>返回实体对象集合</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private List<T> GetList(DataTable dt)
		{
			// Every list-returning query in this class ends here, and DBHelper turns each
			// DataTable row into a T.
			return DBHelper.GetEntityList<T>(dt);
		}		
		#endregion		
	}
}
