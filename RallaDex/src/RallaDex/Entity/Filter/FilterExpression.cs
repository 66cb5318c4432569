/*
 * Parses a filter text into a tree of FilterNode objects and applies it to a list of entities,
 * either as a true/false test per entity or as one computed value. The constructor binds the tree
 * to the list at once when both exist; otherwise binding waits until EvaluateEntity runs. Binding
 * records the columns the tree reads and replaces the tree with its optimized form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using RallaDex.Entity.Utilities;
using RallaDex.Entity.Extension;
using RallaDex.Tools;
using RallaDex.Data;
using System.Data.SqlTypes;
using System.Data;

namespace RallaDex.Entity.Filter
{
	/// <summary>
	/// 用于定义实体类的过滤表达式的类。
	/// </summary>
	/// <typeparam name="T">实体类。</typeparam>
	public sealed class FilterExpression<T> where T : EntityBase, new()
	{
		#region 私有变量

		/// <summary>
		/// 表达式结果要转换成的类型。
		/// </summary>
		private readonly Type operandType;

		/// <summary>
		/// 表达式结果的类型种类。
		/// </summary>
		private readonly ResultKind resultKind;
		/// <summary>
		/// 存放表达式所依赖的列名。
		/// </summary>
		private string[] expressionList;

		/// <summary>
		/// 解析后的过滤表达式根节点。
		/// </summary>
		private FilterNode<T> predicate;

		/// <summary>
		/// 过滤条件的文本。
		/// </summary>
		internal string ExpressionText;
		#endregion

		#region 内部方法

		#region EntityTable
		/// <summary>
		/// 表所有实体对象。
		/// </summary>
		private EntityTable<T> m_EntityTable;
		/// <summary>
		/// 返回实体对象集合。
		/// </summary>
		/// <returns></returns>
		internal EntityTable<T> GetTable()
		{
			return this.m_EntityTable;
		}
		internal void SetTable(EntityTable<T> value)
		{
			// If BindEntities later replaces the root with an optimized node, EvaluateEntity
			// copies this table again when the new root has none.
			m_EntityTable = value;
			//绑定表对象实体
			if (this.predicate != null)
			{
				this.predicate.m_EntityTable = value;
			}

		}
		#endregion
		#endregion

		#region 构造函数

		/// <summary>
		/// 构造函数。
		/// </summary>
		/// <param name="entityList">实体类对象集合</param>
		/// <param name="expression">筛选条件</param>
		public FilterExpression(IList<T> entityList, string expression)
			: this(entityList, expression, null)
		{
			return;
		}
		/// <summary>
		/// Becomes false only when a tree was parsed but could not be bound at construction, and
		/// that makes EvaluateEntity bind first.
		/// </summary>
		private bool bindStatus = true;
		/// <summary>
		/// 构造函数。
		/// </summary>
		/// <param name="entityList">实体类对象集合</param>
		/// <param name="expression">筛选条件</param>
		/// <param name="type">实体类型</param>
		public FilterExpression(IList<T> entityList, string expression, Type type)
		{
			this.expressionList = new string[0];
			ExpressionParser<T> FilterExpressionScanner1 = new ExpressionParser<T>(entityList);
			FilterExpressionScanner1.SetExpression(expression);
			this.ExpressionText = expression;
			this.predicate = null;
			// Trim is called on expression itself, so a null text throws here; a blank text leaves
			// the root null, so FilterEntity accepts every entity and EvaluateEntity returns null.
			if (!string.IsNullOrEmpty(expression.Trim()))
			{
				this.resultKind = TypeUtils.GetResultKind(type);
				this.operandType = type;
				this.predicate = FilterExpressionScanner1.Parse();
				// Binding needs both a tree and a list; when either is missing, the list is kept
				// and binding is deferred.
				if (this.predicate != null && entityList != null)
				{
					this.BindEntities(entityList);
					return;
				}
				this.bindStatus = false;
				this.entityList = entityList;
				return;
			}
			else
			{
				this.entityList = entityList;
				return;
			}
		}
		#endregion

		#region 公共方法

		public object GetComputeResult()
		{
			return this.EvaluateDefault();
		}

		/// <summary>
		/// 过滤实体类对象。
		/// </summary>
		/// <returns>过滤后的实体类对象集合</returns>
		public IList<T> GetFilterList()
		{
			// Builds a new list on each call and keeps the source order; a null source list gives
			// an empty result.
			IList<T> arrayList = new List<T>();
			if (this.entityList == null)
			{
				return arrayList;
			}
			foreach (T entity in this.entityList)
			{
				if (this.FilterEntity(entity))
				{
					arrayList.Add(entity);
				}
			}
			return arrayList;


		}

		/// <summary>
		/// 过滤指定的实体类对象。
		/// </summary>
		/// <param name="entity">实体类对象</param>
		/// <returns>过滤结果</returns>
		public bool FilterEntity(T entity)
		{
			if (this.predicate == null)
			{
				return true;
			}
			if (entity == null)
			{
				throw new Exception("缺少实例对象。");
			}
			bool flag;
			// Eval runs outside the try, so only an EvaluateException raised while converting is
			// rethrown with the filter text.
			object value = this.predicate.Eval(entity);
			try
			{
				flag = FilterExpression<T>.ConvertToBool(value);
			}
			catch (EvaluateException)
			{
				throw new Exception("表达式输入错误:" + this.GetExpressionText());
			}
			return flag;
		}
		#endregion

		#region 内部方法

		#region FilterExpression扩展

		/// <summary>
		/// 给过滤条件绑定实体类的属性。
		/// </summary>
		/// <param name="_entityList">对象集合</param>
		internal void BindEntities(IList<T> _entityList)
		{
			this.entityList = _entityList;
			if (this.entityList != null && this.predicate != null)
			{
				// Bind fills this list with the columns the tree depends on, and only then is the
				// tree optimized and the root replaced.
				List<string> list = new List<string>();
				this.predicate.Bind(_entityList, list);
				this.predicate = this.predicate.Optimize();
				this.entityList = _entityList;
				this.bindStatus = true;
				this.expressionList = list.ToArray();
			}

		}

		internal object EvaluateDefault()
		{
			// default(T) is null, because T must be a class deriving from EntityBase, so the tree
			// is evaluated without an entity.
			return this.EvaluateEntity(default(T));
		}

		/// <summary>
		/// 计算指定实体类的单值表达式。
		/// </summary>
		/// <param name="entity">实体类</param>
		/// <returns>结果</returns>
		internal object EvaluateEntity(T entity)
		{
			// Handles the binding the constructor deferred; if the stored list is still null,
			// BindEntities changes nothing and the unbound tree is evaluated.
			if (this.bindStatus == false)
			{
				this.BindEntities(this.entityList);
			}
			object result;
			if (this.predicate != null)
			{
				if (this.predicate.m_EntityTable == null)
				{
					this.predicate.m_EntityTable = this.m_EntityTable;
				}
				object value = this.predicate.Eval(entity);
				// DBNull is returned unconverted when the result kind is ordered at or below Uri
				// in ResultKind.
				if (value == DBNull.Value && ResultKind.Uri >= this.resultKind)
				{
					return value;
				}
				try
				{
					// No conversion happens for the Object kind or without a target type, as with
					// the two-argument constructor, which passes null.
					if (ResultKind.Object != this.resultKind && null != this.operandType)
					{
						value = ValueConverter.ChangeType(value, this.resultKind, this.operandType, CultureInfo.CurrentCulture);
					}
					result = value;
				}
				catch (Exception exception)
				{
					throw exception;
				}
			}
			else
			{
				result = null;
			}
			return result;
		}

		internal string[] GetDependentColumns()
		{
			return this.expressionList;
		}

		internal static bool IsNullValue(object i)
		{
			return TypeUtils.IsNull(i);
		}

		internal static bool ConvertToBool(object filter)
		{
			// A null result counts as false, so GetFilterList leaves that entity out.
			if (FilterExpression<T>.IsNullValue(filter))
			{
				return false;
			}
			if (filter is bool)
			{
				return (bool)filter;
			}
			if (filter is SqlBoolean)
			{
				// IsTrue is false for both SqlBoolean.False and SqlBoolean.Null.
				SqlBoolean sb = ((SqlBoolean)filter);
				return sb.IsTrue;
			}
			if (filter is string)
			{
				try
				{
					// Convert.ToBoolean accepts only "True" or "False", ignoring case and
					// surrounding white space; for example "1" throws FormatException.
					return Convert.ToBoolean((string)filter);
				}
				catch (Exception exception)
				{
					throw exception;
				}
			}
			else
			{
				// Any other type, such as an int result, is rejected rather than read as true when
				// it is not zero.
				throw new Exception("过滤数据不能转化为bool 值：" + filter.ToString());
			}
		}
		#endregion

		#endregion

		#region 属性
		/// <summary>
		/// 返回过滤条件的文本。
		/// </summary>
		internal string GetExpressionText()
		{
			if (this.ExpressionText == null)
			{
				return "";
			}
			return this.ExpressionText;
		}
		/// <summary>
		/// 返回过滤表达式的根节点。
		/// </summary>
		internal FilterNode<T> GetRootNode()
		{
			return this.predicate;
		}
		/// <summary>
		/// 是否存在过滤表达式的根节点。
		/// </summary>
		internal bool HasRootNode()
		{
			return null != this.predicate;
		}
		#endregion
		#region 变量

		/// <summary>
		/// 实体类对象集合。
		/// </summary>
		private IList<T> entityList;
		#endregion
	}
}
