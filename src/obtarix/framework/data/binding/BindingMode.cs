namespace obtarix.framework.data.binding
{
    /// <summary>
    /// Direction of a binding: ONE_WAY copies from the source to the target.
    /// </summary>
    public enum BindingMode
    {
        ONE_WAY
    }
}
