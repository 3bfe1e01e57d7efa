/*
 * One row of the title list. init wires the row's click and looks up its icon, name and tip-dot
 * children. SetData stores a TitleStruct and draws it through RoleHeadComp.HandleTitleDisplay.
 * Clicks are passed to UITitleWndComponent.OnItemClick. UpdateSelectedView moves the window's
 * single shared highlight object under this row when its title is the selected one.
 */
using UnityEngine;

public class UITitleItemComponent : MonoBehaviour
{
    UITitleWndComponent wndComponent;
    TitleStruct titleStruct;


    UITexture IconTexture;
    UILabel NameLabel;
    GameObject TipPoint;
    /// <summary>
    /// Must run before SetData, because initView uses the child references found here.
    /// </summary>
    public void init( UITitleWndComponent wndComponent )
    {
        AddEventListener();
        this.wndComponent = wndComponent;
        IconTexture = transform.Find( "IconTexture" ).GetComponent<UITexture>();
        NameLabel   = transform.Find( "NameLabel" ).GetComponent<UILabel>();
        TipPoint = transform.Find( "Tip" ).gameObject;
    }


    public void SetData( TitleStruct titleStruct )
    {
        this.titleStruct = titleStruct;
        initView();

    }





    public void AddEventListener()
    {
        UIEventListener.Get( this.gameObject ).onClick = _OnItemClick;
    }

    public void RemoveEventListener()
    {
    }


    public void initView()
    {
        ReceiveDataPlayerTitleProperty titleProperty = AllWndInstance.Instance.UITitleWndInstance.TitleProperty((uint)titleStruct.ID);
        // The last argument is true when the player has no entry for this title or the entry's
        // TitleID is 0.
        RoleHeadComp.HandleTitleDisplay( titleStruct, IconTexture, NameLabel, titleProperty == null || titleProperty.TitleID.Value == 0 );

        // The tip dot shows only on the row whose ID matches UITitleWnd.LastRewardTitleId.
        TipPoint.SetActive(AllWndInstance.Instance.UITitleWndInstance.LastRewardTitleId == titleStruct.ID );
    }


    private void _OnItemClick( GameObject go )
    {
        wndComponent.OnItemClick(this, titleStruct);
    }

    public void UpdateSelectedView( GameObject TitleSelectView )
    {
        if(wndComponent.currentSelectedTitleId == titleStruct.ID )
        {
            TitleSelectView.SetActive( true );

            TitleSelectView.transform.parent      = this.transform;
            TitleSelectView.transform.localPosition    = Vector3.zero;
            TitleSelectView.transform.localScale       = Vector3.one;
        }
        else
        {
            // The highlight is one object shared by all rows. An unselected row hides it only when
            // the row itself currently parents it, so a row that stops being selected cannot hide
            // the highlight that another row now holds.
            if( TitleSelectView.transform.parent == this.transform )
            {
                TitleSelectView.SetActive( false );
            }
        }

        // Re-checked here because initTitleView can reset LastRewardTitleId to 0 after initView
        // ran.
        TipPoint.SetActive(AllWndInstance.Instance.UITitleWndInstance.LastRewardTitleId == titleStruct.ID );
    }
}
