/*
 * Moves a formation anchor onto the manually controlled character each frame and publishes its
 * position and yaw to FormationManager's static fields. Depending on the game state, it then picks
 * standing points from candidate objects, rejects any whose ground is blocked for navigation, and
 * stores the result in FormationManager for other code to read.
 */
using UnityEngine;

/// <summary>
/// 普通Normal编队代理
/// </summary>
public class FormationNormalAgent : MonoBehaviour
{
    [SerializeField]
    public GameObject[] Agent1st;

    [SerializeField]
    public GameObject[] Agent2nd;

    [SerializeField]
    public GameObject CityPosLeft;
    [SerializeField]
    public GameObject CityPosRight;


    private Vector3 _euler = Vector3.zero;

    void LateUpdate()
    {
        if (cCharacterManager.Instance.Manual != null)
        {
            // Only yaw is copied, so the anchor stays upright whatever the character's pitch or
            // roll.
            _euler = Vector3.zero;
            iCharacterControllerBaseInterface _interface = cCharacterManager.Instance.Manual;
            transform.position = _interface.RootPosition;
            _euler.y = _interface.Root.transform.eulerAngles.y;
            transform.eulerAngles = _euler;
        }

        FormationManager.Position_Master = transform.position;
        FormationManager.EulerY_Master = transform.eulerAngles.y;

        // 先检测危险站位
        if (cGameChiefDispatcher.Instance.State == cGameChiefDispatcher.MainState.CHALLENGEMODESTATE)
        {

            // Candidates are tried in array order and the first unblocked one wins. If all are
            // blocked, Position_1st keeps its last value.
            for (int i = 0; i < Agent1st.Length; i++)
            {
                Vector3 pos = Agent1st[i].transform.position;
                if (!NavigationCommon.IsBlockNavLayerGround(pos.x, pos.z))
                {
                    FormationManager.Position_1st = pos;
                    break;
                }
            }

            for (int i = 0; i < Agent2nd.Length; i++)
            {
                Vector3 pos = Agent2nd[i].transform.position;
                if (!NavigationCommon.IsBlockNavLayerGround(pos.x, pos.z))
                {
                    FormationManager.Position_2nd = pos;
                    break;
                }
            }
        }
        else if (cGameChiefDispatcher.Instance.State == cGameChiefDispatcher.MainState.MAINCITYSTATE)
        {

            // Only the side chosen by ResetMainCityPos is checked. When its point is blocked,
            // CityPosition stays unchanged rather than falling back to the other side.
            if (FormationManager.CityPos == FormationManager.MainCityPosition.LEFT)
            {
                Vector3 pos = CityPosLeft.transform.position;
                if (!NavigationCommon.IsBlockNavLayerGround(pos.x, pos.z))
                {
                    FormationManager.CityPosition = pos;
                }
            }
            else if (FormationManager.CityPos == FormationManager.MainCityPosition.RIGHT)
            {
                Vector3 pos = CityPosRight.transform.position;
                if (!NavigationCommon.IsBlockNavLayerGround(pos.x, pos.z))
                {
                    FormationManager.CityPosition = pos;
                }
            }
        }


    }


}
