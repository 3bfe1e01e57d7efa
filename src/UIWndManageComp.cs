/*
 * Collects every NGUI panel under this GameObject, plus one sprite for each distinct atlas, then
 * lets callers shift all collected panel depths together and unload chosen atlas textures.
 * CollectAndSave walks the hierarchy depth-first, feeding AddPanel and AddSprite, and then
 * recomputes the depth range. Forward, Back, SetMinDepth and SetMaxDepth move every panel by the
 * same amount and keep a running total, so RecoverDepth can undo the shift. The sprite list and
 * the release-mark list stay aligned by index: the mark at position i refers to the atlas of
 * sprite i, is set through MarkAtlasTag and is consumed by ReleaseMarkedAtlas.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class UIWndManageComp : MonoBehaviour
{
    [SerializeField]
    private int mMinDepth;
    [SerializeField]
    private int mMaxDepth;
    /// <summary>
    /// Running total of the Forward and Back shifts since the last RecoverDepth; Forward(3)
    /// followed by Back(1) leaves 2.
    /// </summary>
    private short mDepthDelta;

    [SerializeField]
    private List<UIPanel> mSubPanels = new List<UIPanel>();

    /// <summary>
    /// Holds one sprite per distinct atlas name, in the order traversal first met it; only each
    /// sprite's atlas is ever read.
    /// </summary>
    [SerializeField]
    private List<UISprite> mAtalsSpts = new List<UISprite>();
    /// <summary>
    /// Parallel to mAtalsSpts by index; true means ReleaseMarkedAtlas should unload that entry and
    /// drop it.
    /// </summary>
    [SerializeField]
    private List<bool> mAtlasReleaseMarks = new List<bool>();

    public UIPanel rootPanel
    {
        get { return this.gameObject.GetComponent<UIPanel>(); }
    }

    /// <summary>
    /// A panel is added once; a repeat call leaves the list unchanged but still recomputes the
    /// depth range.
    /// </summary>
    public void AddPanel(UIPanel srcPanel)
    {
        for (int i = 0; i < mSubPanels.Count; i++)
        {
            if (mSubPanels[i] == srcPanel)
            {
                RefreshMinMax();
                return;
            }
        }
        mSubPanels.Add(srcPanel);
        RefreshMinMax();
    }

    public void RemovePanel( UIPanel srcPanel )
    {
        if( srcPanel == null )
        {
            return;
        }

        for( int i = 0; i < mSubPanels.Count; ++i )
        {
            if( mSubPanels[i] == srcPanel )
            {
                mSubPanels.RemoveAt( i );
            }
        }
    }

    /// <summary>
    /// Matches by atlas name and skips null sprites and sprites without an atlas.
    /// </summary>
    public bool HasAtlas(string strAtlasName)
    {
        for(int i=0; i<mAtalsSpts.Count; ++i)
        {
            if (mAtalsSpts[i] != null && mAtalsSpts[i].atlas != null && mAtalsSpts[i].atlas.name == strAtlasName)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Sprites with no atlas, or whose atlas name is already listed, are ignored, so the first
    /// sprite met for an atlas stands for it. A mark is appended only when the mark list is
    /// shorter, which lets marks kept through CollectAndSave(false) line up with the rebuilt list
    /// by position.
    /// </summary>
    private void AddSprite(UISprite srcSprite)
    {
        if (srcSprite.atlas != null && !HasAtlas(srcSprite.atlas.name))
        {
            mAtalsSpts.Add(srcSprite);
            if (mAtlasReleaseMarks.Count < mAtalsSpts.Count)
            {
                mAtlasReleaseMarks.Add(false);
            }
        }
    }

    private void RemoveSprite( UISprite srcSprite )
    {
        if( srcSprite.atlas != null )
        {
            for( int i = 0; i < mAtalsSpts.Count; ++i )
            {
                if( mAtalsSpts[i].atlas.name == srcSprite.atlas.name )
                {
                    mAtalsSpts.RemoveAt( i );
                    mAtlasReleaseMarks.RemoveAt( i );
                }
            }
        }
    }

    public void ReleaseMarkedAtlas()
    {
        // Only marked textures not in a public atlas are unloaded in this first pass;
        // the mark also decides which entries are dropped from the lists.
        for( int i = 0; i < mAtlasReleaseMarks.Count; ++i )
        {
            if( mAtlasReleaseMarks[i] )
            {
                ReleaseAtlas( i );
            }
        }
        for( int i = 0; i < mAtlasReleaseMarks.Count; ++i )
        {
            if( mAtlasReleaseMarks[i] )
            {
                mAtlasReleaseMarks.RemoveAt( i );
                mAtalsSpts.RemoveAt( i );

                // Stepping back re-checks position i, which now holds the next entry; marks [true,
                // true, false] shrink to [false], with both marked atlases removed.
                -- i;
            }
        }
    }

    private bool IsAtlasBeingUsed( string strAtlasName )
    {
        return false;
    }

    public bool IsPublicAtlas( string lowerAtlasName )
	{
		return XLUtils.IsPublicAtlas( lowerAtlasName );
    }

    /// <summary>
    /// Returns early for an index past the list, a null sprite or a missing atlas. The public-atlas
    /// check gets the lower-cased name, while the in-use check gets the name as stored.
    /// </summary>
    private void ReleaseAtlas(int index)
    {
        if (mAtalsSpts.Count <= index || mAtalsSpts[index] == null || mAtalsSpts[index].atlas == null)
        {
            return;
        }

        string lowerAtlasName = mAtalsSpts[index].atlas.name.ToLower();
        if( IsPublicAtlas( lowerAtlasName ) )
        {
            return;
        }

        if (!IsAtlasBeingUsed(mAtalsSpts[index].atlas.name))
        {
            Resources.UnloadAsset(mAtalsSpts[index].atlas.spriteMaterial.mainTexture);
        }

    }

    public List<string> atlasList
    {
        get
        {
            List<string> strAtlasList = new List<string>();

            if (mAtalsSpts != null)
            {
                for (int i = 0; i < mAtalsSpts.Count; i++)
                {
                    if (mAtalsSpts[i] != null && mAtalsSpts[i].atlas != null)
                    {
                        strAtlasList.Add(mAtalsSpts[i].atlas.name);
                    }
                }
            }

            return strAtlasList;
        }
    }

    public void MarkAtlasTag(int atlasIndex , bool bTag)
    {
        if (atlasIndex >= 0 && atlasIndex < mAtlasReleaseMarks.Count)
        {
            mAtlasReleaseMarks[atlasIndex] = bTag;
        }
    }

    /// <summary>
    /// Returns the live list, not a copy, so edits made through it change what ReleaseMarkedAtlas
    /// acts on.
    /// </summary>
    public List<bool> atlasReleaseMarks
    {
        get { return mAtlasReleaseMarks; }
    }

    public List<UIPanel> subPanels
    {
        get { return mSubPanels; }
    }

    public bool isValid
    { 
        get { return mSubPanels.Count>0;}
    }

    public int subPanelCount
    {
        get { return mSubPanels.Count; }
    }

    public int minDepth
    {
        get { return mMinDepth; }
    }

    public int maxDepth
    {
        get { return mMaxDepth; }
    }

    public int atlasCount
    {
        get { return mAtalsSpts.Count; }
    }

    /// <summary>
    /// 重置收集器，bMarkReset指示是否同时清空缓存释放标记,复制功能使用这个,回城等资源卸载会用到这个
    /// </summary>
    /// <param name="bMarkReset"></param>
    public void Reset(bool bMarkReset = true)
    {
        mSubPanels.Clear();
        mAtalsSpts.Clear();
        if (bMarkReset)
        {
            mAtlasReleaseMarks.Clear();
        }
        mMinDepth = 0;
        mMaxDepth = 0;
    }

    /// <summary>
    /// //自动适用新的baseDepth加上它自己之前的相对BasePos的Delta，逻辑层面来说只要子panel不做修改就能够得到Robust的布局,防止cScaleForm会因为各种原因引起刷新panel的depth而导致布局不正确的问题
    /// </summary>
    /// <param name="baseDepth"></param>
    public void SetMinDepth(int baseDepth)
    {
        // Shifts every panel so the lowest depth lands on baseDepth: with depths 5 to 9,
        // SetMinDepth(20) moves them forward by 15, to 20 through 24.
        Forward(baseDepth - minDepth);
    }

    public void SetMaxDepth( int baseDepth )
    {
        // Shifts every panel so the highest depth lands on baseDepth: with depths 5 to 9,
        // SetMaxDepth(4) moves them back by 5, to 0 through 4.
        Back( maxDepth - baseDepth );
    }

    /// <summary>
    /// Null entries are skipped; the range is recomputed from the new depths, and the shift is
    /// added to mDepthDelta so RecoverDepth can undo it.
    /// </summary>
    public void Forward(int depth=1)
    {
        for (int i = 0; i < mSubPanels.Count; i++)
        {
            if (mSubPanels[i] != null)
            {
                mSubPanels[i].depth += depth;
            }
        }
        RefreshMinMax();
        mDepthDelta += (short)depth;
    }

    public void Back(int depth = 1)
    {
        for (int i = 0; i < mSubPanels.Count; i++)
        {
            if (mSubPanels[i] != null)
            {
                mSubPanels[i].depth -= depth;
            }
        }
        RefreshMinMax();
        mDepthDelta -= (short)depth;
    }

    /// <summary>
    /// Undoes every Forward and Back since the last recovery by subtracting the accumulated delta,
    /// then sets the delta to zero.
    /// </summary>
    public void RecoverDepth()
    {
        for (int i = 0; i < mSubPanels.Count; i++)
        {
            if (mSubPanels[i] != null)
            {
                mSubPanels[i].depth -= mDepthDelta;
            }
        }
        RefreshMinMax();
        mDepthDelta = 0;
    }

    /// <summary>
    /// With no panels the old range is kept. Null entries are skipped, so if every entry is null,
    /// min stays at short.MaxValue and max at short.MinValue.
    /// </summary>
    private void RefreshMinMax()
    {
        if (mSubPanels.Count > 0)
        {
            mMinDepth = short.MaxValue;
            mMaxDepth = short.MinValue;
            for (int i = 0; i < mSubPanels.Count; i++)
            {
                if (mSubPanels[i] != null)
                {
                    mMinDepth = (short)Mathf.Min(mMinDepth, mSubPanels[i].depth);
                    mMaxDepth = (short)Mathf.Max(mMaxDepth, mSubPanels[i].depth);
                }
            }
        }
    }

    public void CollectAndSave(bool bMarkReset = true)
    {
        // Rebuilds from scratch; passing false keeps release marks by index for the fresh
        // sprite list.
        Reset(bMarkReset);
        TraverseNode(this.gameObject.transform);
        // Trims marks beyond the new atlas count; three kept marks and two atlases found leave the
        // first two marks.
        if (mAtlasReleaseMarks.Count > mAtalsSpts.Count)
        {
            mAtlasReleaseMarks.RemoveRange(mAtalsSpts.Count, mAtlasReleaseMarks.Count - mAtalsSpts.Count);
        }
        if (mSubPanels.Count > 0)
        {
            mMinDepth = short.MaxValue;
            mMaxDepth = short.MinValue;
            for (int i = 0; i < mSubPanels.Count; i++)
            {
                mMinDepth = (short)Mathf.Min(mMinDepth, mSubPanels[i].depth);
                mMaxDepth = (short)Mathf.Max(mMaxDepth, mSubPanels[i].depth);
            }
        }

    }


    /// <summary>
    /// Visits each parent before its children, so panel and sprite order follows the hierarchy;
    /// several UISprite components on one node are taken in component order.
    /// </summary>
    private void TraverseNode(Transform tsRoot)
    {
        if (tsRoot == null)
        {
            return;
        }

        UIPanel[] panels = tsRoot.gameObject.GetComponents<UIPanel>();
        for (int i = 0; i < panels.Length; i++)
        {
            AddPanel(panels[i]);
        }

        UISprite[] sprites = tsRoot.gameObject.GetComponents<UISprite>();
        for (int i = 0; i < sprites.Length; i++)
        {
            AddSprite(sprites[i]);
        }

        for (int i = 0; i < tsRoot.childCount; i++)
        {
            TraverseNode(tsRoot.GetChild(i));
        }
    }

}
