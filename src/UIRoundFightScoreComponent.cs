/*
 * Shows the player and enemy scores as integer text on two labels under an "AnchorTop" child.
 * AddReference must run before SetScore because it looks up both labels, anchors that group to the
 * top edge and starts both scores at zero.
 */
using UnityEngine;

public class UIRoundFightScoreComponent : BaseSubPanelComp {

    UILabel playersccore;
    UILabel enemysccore;
    public override void Show(){
        base.Show ();
	}

    public override void Hide(){
        base.Hide ();
    }

    public override void AddReference(){
        base.AddReference();

        playersccore = transform.Find("AnchorTop/PlayerScore").GetComponent<UILabel>();
        enemysccore = transform.Find("AnchorTop/EnemyScore").GetComponent<UILabel>();
        _SetAnchorBase(transform.Find("AnchorTop").gameObject,UIAnchor.Side.Top);
        // Both labels read 0 until the first SetScore call.
        SetScore(0, 0);

    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public void SetScore(int playerScore, int enemyScore)
    {
        playersccore.text = playerScore.ToString();
        enemysccore.text = enemyScore.ToString();
    }
}
