/*
 * Received space servant node: a nested servant list and a template id.
 */
using System;

public class ReceiveDataSpaceServantProperty : ViReceiveDataNode
{
    public ReceiveDataServantList Servants;
    public ViReceiveDataUInt32 TemplateId;
}
