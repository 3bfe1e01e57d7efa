using UnityEngine;

public class EvniDataSupportSyncModuleAgent : iAgentBaseInterface
{
}
