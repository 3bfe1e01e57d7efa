/*
 * Shows movie subtitles through a lazily created singleton whose root object and labels sit in
 * static fields. CallbackActiveWnd loads the prefab, attaches it and leaves it hidden, and the
 * enable and disable methods toggle it. PlayText writes the speaker and the line, while the
 * deactivate and destroy callbacks detach the root, hand it back to cWndManager and drop the
 * references.
 */
using UnityEngine;


public class MovieWnd : iWndInterface
{
  private MovieWnd()
    : base(WndModuleDefine.WNDMODULE.WND_MOVIE)
  {

  }
  private static readonly string mMovieWndPrefabName = "P_MovieWnd";
  private static readonly string mTextLabelName = "MovieTextLabel";
  private static readonly string mNameLabelName = "NameLabel";

  public void EnableMovieText()
  {
    if (mWndRoot != null && !mWndRoot.activeSelf)
    {
      mWndRoot.SetActive(true);
    }
  }

  public void DisableMovieText()
  {
    if (mWndRoot != null)
    {
      // Both labels are blanked before hiding, so the next enable shows no leftover line.
      PlayText(string.Empty, string.Empty);
      if (mWndRoot.activeSelf)
      {
        mWndRoot.SetActive(false);
      }
    }
  }

  public void PlayText(string _name, string _text)
  {
    // The labels are found once by child object name and cached; labels with other names are
    // ignored, and a label that is not found keeps its text unset.
    if (mMovieTextLable == null || mNameLabel == null)
    {
        UILabel[] LabelArray = mWndRoot.GetComponentsInChildren<UILabel>();
        if (LabelArray.Length > 0)
        {
            for (int i = 0; i < LabelArray.Length; i++)
            {
                if (LabelArray[i].gameObject.name == mTextLabelName)
                {
                    mMovieTextLable = LabelArray[i];
                }
                else if (LabelArray[i].gameObject.name == mNameLabelName)
                {
                    mNameLabel= LabelArray[i];
                }
            }
        }
    }
    if (mMovieTextLable != null)
    {
      mMovieTextLable.text = _text;
    }

    if (mNameLabel != null)
    {
      mNameLabel.text = _name;
    }
  }

  public override void CallbackActiveWnd(iWndInterface _ParentWnd, cWndManager.WNDACTIONMESSAGE _OpenMode)
  {
    // If the prefab cannot be obtained, the fields keep their old values and nothing is attached.
    mWndRoot = cWndManager.Instance.GetWndGameObject(mMovieWndPrefabName, false);
    if (mWndRoot == null)
    {
      return;
    }
    mWndRootPanel = mWndRoot.GetComponent<UIPanel>();
    cWndManager.Instance.AttachWndRoot(mWndRoot);
    // The root starts hidden, and EnableMovieText shows it.
    if (mWndRoot.activeSelf)
    {
      mWndRoot.SetActive(false);
    }
  }

  public override void CallbackDeactiveWnd(cWndManager.WNDACTIONMESSAGE _OpenMode)
  {
    if (mWndRoot != null)
    {
      if (mWndRoot.activeSelf)
      {
        mWndRoot.SetActive(false);
      }

      // The root is detached from its parent before it is handed back to the manager.
      mWndRoot.transform.parent = null;
      cWndManager.Instance.DiscardWndTryKeepInMemory(mWndRoot);

      mWndRoot = null;
      mWndRootPanel = null;
      mMovieTextLable = null;
    }
  }

  public override void CallbackDestoryWnd()
  {
    if (mWndRoot != null)
    {
      if (mWndRoot.activeSelf)
      {
        mWndRoot.SetActive(false);
      }

      mWndRoot.transform.parent = null;
      cWndManager.Instance.DiscardWndTryKeepInMemory(mWndRoot);

      mWndRoot = null;
      mWndRootPanel = null;
      mMovieTextLable = null;
    }
  }

  private static GameObject mWndRoot;
  private static UIPanel mWndRootPanel;
  private static UILabel mMovieTextLable;
  private static UILabel mNameLabel;

  /// <summary>
  /// Created on first access; the private constructor keeps this as the only instance.
  /// </summary>
  public static MovieWnd Instance
  {
    get
    {
      if (_mInstance == null)
      {
        _mInstance = new MovieWnd();
      }
      return _mInstance;
    }
  }
  private static MovieWnd _mInstance;
}
