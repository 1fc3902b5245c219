namespace DraroTix
{
    /// <summary>
    /// A pair of values sent as a JSON object. The code shows no key names, so the properties
    /// keep plain ones.
    /// </summary>
    public class d<T1, T2>
    {
        public T1 Item1 { get; }
        public T2 Item2 { get; }

        public d(T1 item1, T2 item2)
        {
            Item1 = item1;
            Item2 = item2;
        }
    }
}
