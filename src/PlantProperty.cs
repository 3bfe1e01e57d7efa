/*
 * Plain data record holding one Int32 value, serialized by PlantPropertySerializer.
 */
using System;

public class PlantProperty
{
    public Int32 PropertyValue;
}
