// Stand-in for the Loom threading helper: RunAsync runs the work on a worker thread.
using System;
using System.Threading.Tasks;

public static class Loom
{
    /// <summary>Runs the action on a worker; an exception it throws stays on that task.</summary>
    public static void RunAsync(Action action) { Task.Run(action); }
}
