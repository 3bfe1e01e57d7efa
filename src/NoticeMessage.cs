/*
 * Data record of NoticeID and four string parameters.
 */
using System;

public class NoticeMessage
{
    public UInt32 NoticeID;
    public string Parameter1;
    public string Parameter2;
    public string Parameter3;
    public string Parameter4;
}
