using System;
using System.ComponentModel;
using RallaDex.Entity;

/// <summary>
/// 实体间关系的扩展属性描述器
/// </summary>
/// <typeparam name="T"></typeparam>
internal class RelationPropertyDescriptor<T> : PropertyDescriptor
    where T : EntityBase, new()
{
    /// <summary>
    /// Exposes one relation as a bindable property of T, so a detail list can be bound by the
    /// relation's name.
    /// </summary>
    private EntityRelation<T> entityRelation;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="entityRelation">实体关系</param>
    internal RelationPropertyDescriptor(EntityRelation<T> entityRelation)
        : base(entityRelation.RelationName, null)
    {
        // The property name is fixed from RelationName at construction, so renaming the relation
        // later does not rename the property.
        this.entityRelation = entityRelation;
    }

    /// <summary>
    /// 是否可以重设属性
    /// </summary>
    /// <param name="component">组件</param>
    /// <returns>总是返回假</returns>
    public override bool CanResetValue(object component)
    {
        return false;
    }

    /// <summary>
    /// 比较描述器是否相同
    /// </summary>
    /// <param name="obj">描述器</param>
    /// <returns>如相同，返回真，否则返回假</returns>
    public override bool Equals(object obj)
    {
        if (obj is RelationPropertyDescriptor<T>)
        {
            RelationPropertyDescriptor<T> m = (RelationPropertyDescriptor<T>)obj;
            // Descriptors are equal only when they wrap the same relation object, and GetHashCode
            // uses that object too, so equal descriptors hash alike.
            return m.GetRelation() == this.GetRelation();
        }
        return false;
    }

    /// <summary>
    /// 获取对象的HashCode
    /// </summary>
    /// <returns>关系对象的哈希码</returns>
    public override int GetHashCode()
    {
        return this.GetRelation().GetHashCode();
    }

    /// <summary>
    /// 获取描述的子实体表格
    /// </summary>
    /// <param name="component">当前实体</param>
    /// <returns></returns>
    public override object GetValue(object component)
    {
        T current = component as T;
        if (current != null)
        {
            // The detail list is requested from the relation on every read. Components that are
            // not T give null.
            return this.entityRelation.CreateChildEntityTable(current);
        }
        return null;
    }

    /// <summary>
    /// 不执行任何操作
    /// </summary>
    /// <param name="component">组件</param>
    public override void ResetValue(object component)
    {
    }

    /// <summary>
    /// 不执行任任何操作
    /// </summary>
    /// <param name="component">组件</param>
    /// <param name="value">值</param>
    public override void SetValue(object component, object value)
    {

    }

    /// <summary>
    /// 不执行任何操作，并返回假。
    /// </summary>
    /// <param name="component">组件</param>
    /// <returns></returns>
    public override bool ShouldSerializeValue(object component)
    {
        return false;
    }

    /// <summary>
    /// 获取组件的类型
    /// </summary>
    public override Type ComponentType
    {
        get { return typeof(T); }
    }

    /// <summary>
    /// 获取一个值， 该值指示属性是否为只读。
    /// </summary>
    public override bool IsReadOnly
    {
        get { return false; }
    }

    /// <summary>
    /// 获取子实体列表的类型
    /// </summary>
    public override Type PropertyType
    {
        // Declared as a list type so that data binding treats the property as a list of detail
        // rows.
        get { return typeof(IBindingList); }
    }

    /// <summary>
    /// 获取关联
    /// </summary>
    internal EntityRelation<T> GetRelation()
    {
        return this.entityRelation;
    }
}
