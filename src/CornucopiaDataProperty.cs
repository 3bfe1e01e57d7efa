using System;

public class CornucopiaDataProperty
{
    public string EndTime;
    public string StartTime;
}
