/*
 * Keeps strings and their objects in two parallel lists that only Add fills, so they always stay
 * in step. An index returned by Add reaches the same pair through GetStr and GetObj.
 */
using System.Collections.Generic;

namespace Alvolix.Utils
{
    /// <summary>
    /// StringList - an ordered list of strings, each with an attached object.
    /// </summary>
    public class StringList
    {
        private readonly List<string> strs = new List<string>();
        private readonly List<object> objs = new List<object>();

        public int Count
        {
            get { return strs.Count; }
        }

        /// <summary>
        /// Duplicates and nulls are kept, and the first Add returns 0.
        /// </summary>
        public int Add(string s, object obj)
        {
            strs.Add(s);
            objs.Add(obj);
            return strs.Count - 1;
        }

        public string GetStr(int index)
        {
            return strs[index];
        }

        public object GetObj(int index)
        {
            return objs[index];
        }

    }// End StringList.
}
