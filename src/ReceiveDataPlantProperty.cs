using System;

public class ReceiveDataPlantProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 PropertyValue;

    /// <summary>
    /// A plain copy of the node's current values.
    /// </summary>
    public static implicit operator PlantProperty(ReceiveDataPlantProperty node)
    {
        PlantProperty value = new PlantProperty();
        value.PropertyValue = node.PropertyValue.Value;
        return value;
    }
}
