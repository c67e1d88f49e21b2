// Stand-in for UnityScript.Lang (UnityScript's JavaScript-style Array and parseInt), written for this game: only the members the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityScript.Lang
{
    public class Array : IEnumerable
    {
        private List<object> items = new List<object>();

        public Array()
        {
        }

        // A built-in array passed here gives its elements; null gives an empty Array.
        public Array(params object[] items)
        {
            if (items != null)
            {
                this.items.AddRange(items);
            }
        }

        public int length { get { return items.Count; } }

        public object this[int index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        public void Add(object value)
        {
            items.Add(value);
        }

        public int push(object value)
        {
            items.Add(value);
            return items.Count;
        }

        public void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }

        public System.Array ToBuiltin(Type type)
        {
            System.Array result = System.Array.CreateInstance(type, items.Count);
            for (int i = 0; i < items.Count; i++)
            {
                result.SetValue(items[i], i);
            }
            return result;
        }

        // Stable: equal elements keep their order.
        public void Sort(Comparison<object> comparer)
        {
            items = items.OrderBy(item => item, Comparer<object>.Create(comparer)).ToList();
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public static class UnityBuiltins
    {
        // JavaScript parseInt in base 10; no digits gives 0.
        public static int parseInt(string value)
        {
            if (value == null)
            {
                return 0;
            }
            int i = 0;
            while (i < value.Length && char.IsWhiteSpace(value[i]))
            {
                i++;
            }
            bool negative = false;
            if (i < value.Length && (value[i] == '+' || value[i] == '-'))
            {
                negative = value[i] == '-';
                i++;
            }
            long result = 0;
            while (i < value.Length && value[i] >= '0' && value[i] <= '9')
            {
                result = Math.Min(result * 10 + (value[i] - '0'), (long)int.MaxValue + 1);
                i++;
            }
            if (negative)
            {
                result = -result;
            }
            return (int)Math.Clamp(result, int.MinValue, int.MaxValue);
        }
    }
}
