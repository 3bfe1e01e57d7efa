/*
 * Loading-background records: a group entry with four picture names, and a config pairing quit and
 * enter scene ids with a BgGroups string.
 */
using System;

public class LoadBgStruct: ViSealedData
{
    public Int32 BgGroup;
    public Int32 BgType;
    public string Description;
    public string Picture0;
    public string Picture1;
    public string Picture2;
    public string Picture3;
};

public class LoadBgConfigStruct : ViSealedData
{
    public Int32 QuitSceneID;
    public Int32 EnterSceneID;
    public String BgGroups;
};
