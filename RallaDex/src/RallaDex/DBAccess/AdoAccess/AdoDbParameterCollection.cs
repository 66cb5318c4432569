/*
 * Stores AdoDbParameter objects in an ArrayList and adds the name-based members of
 * IDataParameterCollection. Every lookup by name scans the list in order and compares names
 * exactly, with case counting, so the first match wins.
 */
using System.Collections;
using System.Data;

namespace RallaDex.DBAccess.AdoAccess
{
    /// <summary>
    /// AdoCommand的参数集合，按位置或参数名存取AdoDbParameter。
    /// </summary>
    public class AdoDbParameterCollection : ArrayList, IDataParameterCollection
    {
        /// <summary>
        /// 添加一个有值的输入参数
        /// </summary>
        public AdoDbParameter AddWithValue(string parameterName, object value)
        {
            AdoDbParameter param = new AdoDbParameter();
            param.ParameterName = parameterName;
            param.Value = value;
            Add(param);
            return param;
        }

        public object this[string parameterName]
        {
            // An unknown name gives index -1, and ArrayList's indexer then throws
            // ArgumentOutOfRangeException.
            get { return this[IndexOf(parameterName)]; }
            set { this[IndexOf(parameterName)] = value; }
        }

        public bool Contains(string parameterName)
        {
            return IndexOf(parameterName) >= 0;
        }

        public int IndexOf(string parameterName)
        {
            for (int i = 0; i < Count; i++)
            {
                // The cast assumes every item is an AdoDbParameter. ArrayList.Add accepts any
                // object, and an item of another type makes this cast throw.
                if (((AdoDbParameter)this[i]).ParameterName == parameterName)
                {
                    return i;
                }
            }
            return -1;
        }

        public void RemoveAt(string parameterName)
        {
            // An unknown name passes -1, which makes ArrayList.RemoveAt throw.
            RemoveAt(IndexOf(parameterName));
        }
    }
}
