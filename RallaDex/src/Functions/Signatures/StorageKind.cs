/*
 * Declares an enum whose only member is None, with value zero.
 */
namespace Functions.Signatures
{
    /// <summary>
    /// 函数的种类。各函数由隐藏的字符串目录命名，这里只有未指定的None。
    /// </summary>
    internal enum StorageKind
    {
        /// <summary>
        /// Being zero, None is what any unset StorageKind field holds.
        /// </summary>
        None
    }
}
