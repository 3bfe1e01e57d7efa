using System;

public class PlantProperty
{
    public UInt32 PropertyValue;
}
