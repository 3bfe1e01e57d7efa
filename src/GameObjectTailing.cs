/*
 * Attaches an object to a target transform so it follows it as a child: Get adds the component if
 * needed and records the object itself, and StartTailing reparents it, resets its local scale and
 * position, and activates it.
 */
using UnityEngine;

public class GameObjectTailing : MonoBehaviour
{
    private GameObject effectController;
    private ViTimeNode1 timeNode = new ViTimeNode1();
    void Awake()
    {
    }

    /// <summary>
    /// Reuses an existing component instead of adding a second one, and rebinds effectController
    /// each time it is called.
    /// </summary>
    public static GameObjectTailing Get(GameObject go)
    {
        GameObjectTailing p = go.GetComponent<GameObjectTailing>();
        if (p == null) p = go.AddComponent<GameObjectTailing>();
        p.effectController = go;
        return p;
    }

	//跟随
	public void StartTailing(GameObject _iCharacter){

		// effectController is set only by Get, so StartTailing depends on the component having
		// been obtained through Get.
		effectController.transform.parent = _iCharacter.transform ;
		effectController.transform.localScale = Vector3.one;
		effectController.transform.localPosition = Vector3.zero;
        effectController.SetActive(true);
	}

	//开始跟随
	void _Start () {
		ViTimerInstance.SetTime(timeNode, 0.1f, _OnFollow);
	}
	
	void _OnFollow(ViTimeNodeInterface node)
	{

    }

}
