// Stand-in for UnityScript.Lang.Array of the engine's script runtime: a list that grows by Push.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items = new List<object>();

        public void Push(object value) => items.Add(value);
        public int length => items.Count;

        public object this[int index]
        {
            get => items[index];
            set => items[index] = value;
        }
    }
}
