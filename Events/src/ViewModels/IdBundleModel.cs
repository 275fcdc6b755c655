namespace Events.ViewModels
{
    /// <summary>
    /// Navigation parameters made of one id; written to a bundle it gives the key "Id".
    /// </summary>
    public sealed class IdBundleModel<T>
    {
        public IdBundleModel()
        {
        }

        public IdBundleModel(T id)
        {
            Id = id;
        }

        public T Id { get; set; }
    }
}
