using UnityEngine;

public class SkillLogicObjectController : MonoBehaviour
{
}
