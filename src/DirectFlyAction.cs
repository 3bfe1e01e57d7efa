using UnityEngine;

/// <summary>
/// Moves the object straight along its forward axis towards DirectPos, at a fixed speed per second, or by a fixed step each frame in skill mode.
/// </summary>
class DirectFlyAction : MonoBehaviour
{

    public Vector3 DirectPos;
    public Vector3 StartPos;
    private float speed;
    public float Flytime = 0;
    private bool IsInSkill;
    iCharacterControllerBaseInterface Target;


    public void Init(GameObject Start, GameObject End, float waitTime)
    {
        StartPos = Start.transform.position;
        DirectPos = End.transform.position;
        this.Flytime = waitTime;
        float Dis = Vector3.Distance(StartPos, DirectPos);
        // The speed is in units per second and is scaled by each frame's time in Update. For example, a
        // distance of 10 over 2 s gives 5 per second.
        speed = Dis / Flytime;

        transform.LookAt(DirectPos);

    }

    public void Init(Vector3 Start, Vector3 End, float waitTime)
    {
        StartPos = Start;
        DirectPos = End;
        this.Flytime = waitTime;
        float Dis = Vector3.Distance(StartPos, DirectPos);
        speed = Dis / Flytime;

        transform.LookAt(DirectPos);
    }

    public void Init(bool IsSkill, float waitTime, ulong TargetID)
    {
        IsInSkill = IsSkill;
        Flytime = waitTime;
        if (IsInSkill)
        {
            Target = cCharacterManager.Instance.GetCharacterInAllGroup(TargetID);
            if (Target != null)
            {
                // In skill mode the step is waitTime / 10 per frame and does not depend on
                // distance.
                speed = waitTime / 10;
            }
        }
    }



    void Update()
    {
        // Outside skill mode, movement stops once the flight time runs out.
        if (Flytime<=0&&!IsInSkill)
            return;
    

        if (IsInSkill)
        {
            if (Target == null)
            {
                enabled = false;
                return;
            }

                DirectPos = Target.mWorldPosition;
                    transform.LookAt(DirectPos);

        }


   
        // Disabling stops later Update calls, but this frame still applies one step.
        if (Vector3.Distance(transform.position, DirectPos) < 0.5f)
        {
            enabled = false;

        }

        transform.position += transform.forward.normalized * (IsInSkill ? speed : speed * Time.deltaTime);
        Flytime -= Time.deltaTime;



    }

}
