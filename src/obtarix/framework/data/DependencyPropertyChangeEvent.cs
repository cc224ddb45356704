namespace obtarix.framework.data
{
    /// <summary>
    /// A property of a DependencyObject changed: its key, the value before and after, and the object.
    /// </summary>
    public class DependencyPropertyChangeEvent
    {
        public string key;
        public object oldValue;
        public object newValue;
        public object currentTarget;

        public DependencyPropertyChangeEvent(string key, object oldValue, object newValue)
        {
            this.key = key;
            this.oldValue = oldValue;
            this.newValue = newValue;
        }
    }
}
