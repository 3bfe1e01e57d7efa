using System.Collections.Generic;

/// <summary>
/// The red points of the lobby: conditions are set as they change (an adventure point left, a hero
/// to challenge, a martial meet reward to collect) and each place asks whether its point shows.
/// </summary>
public class RedPoint
{
	static RedPoint _instance;
	Dictionary<TipCondition, bool> _conditions = new Dictionary<TipCondition, bool>();

	public static RedPoint instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new RedPoint();
			}
			return _instance;
		}
	}

	public void SetTipCondition(TipCondition condition, bool on)
	{
		_conditions[condition] = on;
	}

	public bool GetTip(TipPos pos)
	{
		switch (pos)
		{
			case TipPos.QiYu:
				// The adventure tab also holds the hero challenges.
				return _Get(TipCondition.QiYu) || _Get(TipCondition.ChallengeHero);
			case TipPos.Judian:
				return JudianManager.Instance.HasJudianToAttack();
			case TipPos.WuDaoHui:
				return _Get(TipCondition.WuDaoReward);
		}
		return false;
	}

	bool _Get(TipCondition condition)
	{
		bool on;
		return _conditions.TryGetValue(condition, out on) && on;
	}
}
