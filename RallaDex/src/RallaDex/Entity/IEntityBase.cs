/*
 * Entity contract with a settable table name, key field names and AutoIncrements string, plus
 * bool-returning Insert, Update and Delete and a GetSingle. ICloneable's Clone returns object, so
 * callers cast its result.
 */
using System;
namespace RallaDex.Entity
{
    /// <summary>
    /// Entity实体类的接口 所有实体类均继承此接口
    /// 以及Icloneable接口
    /// ICloneable 主要用于克隆实体 例如:obj.clone();
    /// </summary>
	public interface IEntityBase: ICloneable
	{
        string TableName
        {
            get;
            set;
        }
        string[] PrimaryKeyFields
        {
            get;
            set;
        }
        string AutoIncrements
        {
            get;
            set;
        }
        bool Insert();
        bool Update();
        bool Delete();
        IEntityBase GetSingle();
	}
}
