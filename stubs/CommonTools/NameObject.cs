// Stand-in for the CommonTools library's NameObject<T> / NameObjectCollection<T>, written from the project's callers (CommonTools/ComboBox.cs).
using System.Collections.Generic;

namespace CommonTools
{
    public class NameObject<T>
    {
        public NameObject(string name, T value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public T Value { get; set; }
    }

    public class NameObjectCollection<T> : List<NameObject<T>>
    {
    }
}
