namespace Midanex.util
{
    /// <summary>
    /// An entry of a list control: Name is shown, Value is the item behind it.
    /// </summary>
    public class NameValuePair<T>
    {
        public NameValuePair(string name, T value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public T Value { get; set; }
    }
}
