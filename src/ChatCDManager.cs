using System.Collections.Generic;

/// <summary>
/// The chant (casting) countdowns of the battle: a successful chant of an attacker starts its
/// countdown, ExecDeltaTime runs them all down and reports each change through OnTimeChanged,
/// with the time left (0 at the end, when the countdown is dropped).
/// </summary>
public class ChatCDManager
{
	public delegate void DeleTimeChanged(ulong attackerID, float timeLeft, float totalTime);

	class ChantCD
	{
		public float total;
		public float left;
	}

	static ChatCDManager _instance;
	Dictionary<ulong, ChantCD> _chants = new Dictionary<ulong, ChantCD>();
	List<ulong> _ended = new List<ulong>();

	public DeleTimeChanged OnTimeChanged;

	public static ChatCDManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new ChatCDManager();
			}
			return _instance;
		}
	}

	public void ExecSuccess(ulong attackerID, float chantTime)
	{
		ChantCD cd = new ChantCD();
		cd.total = chantTime;
		cd.left = chantTime;
		_chants[attackerID] = cd;
		_Notify(attackerID, cd);
	}

	public void ExecDeltaTime(float deltaTime)
	{
		_ended.Clear();
		foreach (KeyValuePair<ulong, ChantCD> pair in _chants)
		{
			ChantCD cd = pair.Value;
			cd.left -= deltaTime;
			if (cd.left <= 0.0f)
			{
				cd.left = 0.0f;
				_ended.Add(pair.Key);
			}
			_Notify(pair.Key, cd);
		}
		for (int i = 0; i < _ended.Count; i++)
		{
			_chants.Remove(_ended[i]);
		}
	}

	public void Clear()
	{
		_chants.Clear();
	}

	void _Notify(ulong attackerID, ChantCD cd)
	{
		if (OnTimeChanged != null)
		{
			OnTimeChanged(attackerID, cd.left, cd.total);
		}
	}
}
