using RallaDex.Entity;

/// <summary>
/// 对实体字段的引用，按字段名读取字段值。
/// </summary>
internal sealed class FieldRef
{
    /// <summary>
    /// 字段名
    /// </summary>
    internal readonly string Name;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="name">字段名</param>
    internal FieldRef(string name)
    {
        Name = name;
    }

    /// <summary>
    /// 读取实体的字段值
    /// </summary>
    internal object GetValue(EntityBase entity)
    {
        return entity[Name];
    }
}
