namespace RallaDex.Mapper
{
    /// <summary>
    /// 数据库映射，由使用数据访问类的代码设置和读取
    /// </summary>
    public class DataMapper
    {
    }
}
