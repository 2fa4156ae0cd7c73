namespace App
{
    /// <summary>
    /// A value kept in the settings under its name, below the path given to Load and Save.
    /// </summary>
    public class NamedValue<T>
    {
        public NamedValue(string name, T value = default, bool optional = false)
        {
            Name = name;
            Value = value;
            Optional = optional;
        }

        public string Name { get; }

        public T Value { get; set; }

        public bool Optional { get; }

        public bool Load(IRequestReader reader, string path)
        {
            Value = reader.Read<T>(PathUtil.Combine(path, Name));
            return true;
        }

        public bool Save(IRequestReader reader, string path)
        {
            reader.Write(PathUtil.Combine(path, Name), Value);
            return true;
        }

        public bool Read(IRequestReader reader, string path) => Load(reader, path);
        public bool Validate(IRequestReader reader, string path) => Load(reader, path);
        public bool Match(IRequestReader reader, string path) => Load(reader, path);
        public bool Write(IRequestReader reader, string path) => Save(reader, path);
        public bool Check(IRequestReader reader, string path) => Save(reader, path);
    }
}
