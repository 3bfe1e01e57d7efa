/*
 * Shows a rank as up to four point sprites under the child Grid, taking the sprite and visible
 * count from the rank's ColorStruct, then re-laying out the grid.
 */
using UnityEngine;

public class RankPoint : MonoBehaviour {
	private UIGrid _root;

	private void _Init() {
		_root = transform.Find ("Grid").GetComponent<UIGrid> ();
	}

    public void SetData(int rank) {
		_Init ();
		ColorStruct cs = ViSealedDB<ColorStruct>.Data(rank);
		for (int i = 0; i < 4; i++) {
			UISprite point = _root.transform.Find ("Point" + i).GetComponent<UISprite> ();
			point.spriteName = string.Format ("rank_0_" + cs.Rank);
			point.gameObject.SetActive (i < cs.SubRank);
		}
		_root.repositionNow = true;
		_root.Reposition ();
    }
}
