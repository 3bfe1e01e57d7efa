using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The markers at the screen edge that point to enemies off screen. Positions are screen positions
/// as ViVector3 with x across and z up, measured from the screen's low corner (GetLow is the offset
/// from NGUI's centred coordinates). A position outside the screen is moved onto the edge, on the
/// line from the screen centre, and turned to point outward. Enemies that died are collected for
/// the window to remove their markers.
/// </summary>
public class MonsterTipDAL
{
	static MonsterTipDAL _instance;

	public static MonsterTipDAL Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new MonsterTipDAL();
			}
			return _instance;
		}
	}

	float _width;
	float _height;
	Dictionary<ulong, ViVector3> _positions = new Dictionary<ulong, ViVector3>();
	List<ulong> _deathList = new List<ulong>();

	// Ready once the screen has a size.
	public bool IsInited()
	{
		if (_width <= 0 || _height <= 0)
		{
			_width = Screen.width;
			_height = Screen.height;
		}
		return _width > 0 && _height > 0;
	}

	public ViVector3 GetLow()
	{
		return new ViVector3(_width * 0.5f, 0, _height * 0.5f);
	}

	public void Add(ulong id, ViVector3 pos)
	{
		_positions[id] = pos;
	}

	// The enemy is gone: its marker is removed on the window's next check.
	public void Remove(ulong id)
	{
		if (_positions.Remove(id) && !_deathList.Contains(id))
		{
			_deathList.Add(id);
		}
	}

	// The enemies that died since the last call.
	public List<ulong> GetDeathList()
	{
		List<ulong> list = new List<ulong>(_deathList);
		_deathList.Clear();
		return list;
	}

	public bool IsInner(ViVector3 pos)
	{
		return pos.x >= 0 && pos.x <= _width && pos.z >= 0 && pos.z <= _height;
	}

	/// <summary>
	/// Where the line from the screen centre to pos leaves the screen, and the turn (about the
	/// screen's normal, in degrees, in eriler.y) that points a marker there outward. False when pos
	/// is the centre itself.
	/// </summary>
	public bool TryGetIntersection(ViVector3 pos, ref ViVector3 newPos, ref ViVector3 eriler)
	{
		float cx = _width * 0.5f;
		float cy = _height * 0.5f;
		float dx = pos.x - cx;
		float dy = pos.z - cy;
		if (dx == 0 && dy == 0)
		{
			return false;
		}
		float scaleX = dx != 0 ? Math.Abs(cx / dx) : float.MaxValue;
		float scaleY = dy != 0 ? Math.Abs(cy / dy) : float.MaxValue;
		float scale = Math.Min(1.0f, Math.Min(scaleX, scaleY));
		newPos = new ViVector3(cx + dx * scale, 0, cy + dy * scale);
		eriler = new ViVector3(0, (float)(Math.Atan2(dy, dx) * 180.0 / Math.PI), 0);
		return true;
	}
}
