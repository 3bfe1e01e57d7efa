using UnityEngine;

public class SkillExecModuleAgent : iAgentBaseInterface
{
}
