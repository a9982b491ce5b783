namespace sw_fa_prod_selector_online.Model.APIRes
{
    /// <summary>
    /// A server answer whose data is read as T.
    /// </summary>
    public class APIRes<T>
    {
        public int code { get; set; }
        public string msg { get; set; }
        public T data { get; set; }
    }
}
