using UnityEngine;

/// <summary>
/// One player of a martial tournament bracket: the hero icon ("Icon"), name ("Name") and level
/// ("Level") of property, and how it stands for the player (state). A click is reported through
/// OnClickPlayer, which the tournament panels point at their info tip.
/// </summary>
public class UIWuDaoHuiPlayer : MonoBehaviour
{
    public enum State
    {
        Empty = 0,
        Self,
        Rival,
        Beaten,
    }

    public WuDaoEnemyProperty property;
    public State state = State.Empty;
    public UIDelegate.Dele<UIWuDaoHuiPlayer> OnClickPlayer;

    public void SetData(WuDaoEnemyProperty enemy, State playerState)
    {
        property = enemy;
        state = playerState;
        gameObject.SetActive(enemy != null);
        if (enemy == null)
        {
            return;
        }
        HeroStruct hero = ViSealedDB<HeroStruct>.GetData((int)enemy.ShowHeroID);
        _SetSprite("Icon", hero != null ? hero.IconName : string.Empty);
        _SetLabel("Name", enemy.PlayerName);
        _SetLabel("Level", enemy.PlayerLevel.ToString());
        Transform beaten = transform.Find("Beaten");
        if (beaten != null)
        {
            beaten.gameObject.SetActive(playerState == State.Beaten);
        }
        UIEventListener.Get(gameObject).onClick = _OnClick;
    }

    private void _OnClick(GameObject go)
    {
        if (OnClickPlayer != null)
        {
            OnClickPlayer(this);
        }
    }

    private void _SetLabel(string path, string text)
    {
        Transform trans = transform.Find(path);
        if (trans != null)
        {
            trans.GetComponent<UILabel>().text = text;
        }
    }

    private void _SetSprite(string path, string spriteName)
    {
        Transform trans = transform.Find(path);
        if (trans != null)
        {
            trans.GetComponent<UISprite>().spriteName = spriteName;
        }
    }
}
