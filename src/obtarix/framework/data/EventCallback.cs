namespace obtarix.framework.data
{
    /// <summary>
    /// Listener of DependencyObject property changes.
    /// </summary>
    public delegate void EventCallback(DependencyPropertyChangeEvent e);
}
