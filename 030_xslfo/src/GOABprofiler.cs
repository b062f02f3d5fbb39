/*
 * Times a described scope: the start is taken at construction and the elapsed milliseconds are
 * computed when Dispose runs.
 */
using System;

internal class TimingScope : IDisposable
{
    private string description;
    private DateTime startTime = DateTime.Now;

    public TimingScope(string desc)
    {
        this.description = desc;
    }

    public void Dispose()
    {
        double totalMilliseconds = (DateTime.Now - this.startTime).TotalMilliseconds;
    }
}

internal class Placeholder
{
    // Methods
    public Placeholder()
    {
    }
}
