namespace App
{
    /// <summary>
    /// A named result value with its status.
    /// </summary>
    public class ValueHolder<T> : NamedValue<T>
    {
        public ValueHolder(string name, T value = default, bool optional = false) : base(name, value, optional)
        {
        }

        public ValueHolder(string name, T value, int decimals, bool optional) : base(name, value, optional)
        {
            Decimals = decimals;
        }

        public int Decimals { get; }

        public Callback Status { get; set; }

        public Callback Callback { get => Status; set => Status = value; }
        public Callback CallbackMode { get => Status; set => Status = value; }
        public Callback Handler { get => Status; set => Status = value; }
        public Callback Mode { get => Status; set => Status = value; }
        public Callback Result { get => Status; set => Status = value; }
        public Callback Unit { get => Status; set => Status = value; }
        public Callback Verdict { get => Status; set => Status = value; }
    }
}
