/*
 * Flies a dropped item to a character. StartFly picks the target, using the controlled character
 * when id is 0, and starts a coroutine. The coroutine launches the object upward with a random
 * sideways tilt, then steers it toward the target's BipPos with a pull that grows every frame.
 * When the item comes within the target's CharacterRadius, or the target or its BipPos is gone,
 * the object goes back to the pool and this component is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

class ItemFlayAction : MonoBehaviour
{
    Vector3 direction = Vector3.zero;
    iCharacterControllerBaseInterface mTarget = null;
	public float FlyTime = 2;//飞行时间
	public float waitTime = 0.5f;
	Vector3 FlyDelte = Vector3.zero;
	public bool ArriveTemp;
	Vector3 TemPos = Vector3.zero;
	int speedAdd = 1;

	// Use this for initialization
	void Start ()
	{
		waitTime = 0.5f;
		ArriveTemp = false;
	}

    public void StartFly(ulong id = 0)
    {
        ulong SelfID = 0;
        if (id == 0)
        {
            SelfID = Assets.Script.Game.BattleFormationManager.Instance.GetControllerID();
        }
        else
        {
            SelfID = id;
        }
        mTarget = GameWorld.Instance.GetCharacter(SelfID);
        StartCoroutine(CircleAttack_Coroutine());
    }

    Transform AttackTarget
    {
        get
        {
            if (mTarget != null && mTarget.BipPos != null)
            {
                return mTarget.BipPos;
            }
            return null;
        }
    }

    IEnumerator CircleAttack_Coroutine()
    {
        Vector3 initSpeed = Vector3.up * UnityEngine.Random.Range(3f, 5f);

        /// 初始速度随机左右偏移
        if (AttackTarget)
        {
            var dirTarget = (AttackTarget.position - this.transform.position).normalized;
            var randomAngle = UnityEngine.Random.Range(-60f, 60f);
            // Rotating the upward vector about the direction to the target tilts the launch
            // sideways by up to 60 degrees either way.
            initSpeed = Quaternion.AngleAxis(randomAngle, dirTarget) * initSpeed;
        }
        Vector3 curSpeed = initSpeed;
        float gravity = UnityEngine.Random.Range(3f, 7f);
        while (AttackTarget)
        {
            var toTarget = AttackTarget.position - this.transform.position;
            var dirTarget = toTarget.normalized;
            var distance = toTarget.magnitude;

            if (distance <= mTarget.CharacterRadius)
                break;

            Vector3 prevPos = this.transform.position;
            Vector3 newPos = this.transform.position;

            Vector2 planeVec = new Vector2(toTarget.x, toTarget.z);
            float planeDist = Mathf.Max(planeVec.magnitude, 0.01f);
            // Adds a vertical pull that grows as the horizontal gap shrinks: at 2 units it adds
            // 0.5, at 0.5 units it adds 2. Near the target the item therefore moves onto it
            // vertically. The 0.01 floor keeps the division finite.
            dirTarget.y += Mathf.Sign(dirTarget.y) * 1.0f / planeDist; 
            curSpeed += dirTarget * Time.deltaTime * gravity;

            newPos += curSpeed * Time.deltaTime;

            this.transform.position = newPos;
            this.transform.LookAt(newPos + (newPos - prevPos));
            // Each frame the pull is multiplied by 1 plus twice the frame time, roughly a
            // sevenfold rise per second, so late in the flight the steering outweighs the launch
            // speed.
            gravity += 2 * Time.deltaTime * gravity;

            yield return null;
        }

        GameObjectPoolManager.Instance.Discard(gameObject);
        // Destroy(this) removes only this component, leaving the discarded GameObject with the
        // pool.
        Destroy(this);
    }
}
