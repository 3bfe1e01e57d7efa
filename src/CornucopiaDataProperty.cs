/*
 * Plain data record holding an end time and a start time, both as Int64.
 */
using System;

public class CornucopiaDataProperty
{
    public Int64 EndTime;
    public Int64 StartTime;
}
