/*
 * Data record holding only ChapterID.
 */
using System;

public class MapDataBase
{
    public UInt32 ChapterID;
}
