/// <summary>
/// Shows a result as two damped counters, one for coins and one for progress, each a child
/// component that moves toward its target over time. AddReference wires both up with a 0.2 second
/// process time and a start value of zero. SetProcess and SetResult then hand the children new
/// targets.
/// </summary>
public class UICaveResourceResultComponent : UIDampBase
{
    protected UILabel _resultLabel;
    protected UILabel _resulteCaption;

    protected UILabel _coinLabel;

    ResourceDampComponent _coinResult;
    ResourceProcessDampComponent _processResult;


    public UICaveResourceResultComponent()
    {

    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        _resultLabel = transform.Find("Result/Label").GetComponent<UILabel>();
        _resulteCaption = transform.Find("Result/Caption").GetComponent<UILabel>();
        _coinLabel = transform.Find("Coin/Label").GetComponent<UILabel>();
        // The caption text comes from a text entry looked up by id; the two labels below are
        // driven by the damped children.
        _resulteCaption.text = _GetTextName(114);
        _coinResult = transform.Find("Coin").GetComponent<ResourceDampComponent>();
        _coinResult.AddReference();
        _coinResult.SetProcessTime(0.2f);
        _coinResult.SetValue(0);

        _processResult = transform.Find("Result").GetComponent<ResourceProcessDampComponent>();
        _processResult.AddReference();
        _processResult.SetProcessTime(0.2f);
        _processResult.SetValue(0);

    }

    public void SetProcess(int process)
    {
        _processResult.SetTargetData(process);
    }

    public void SetResult(ulong coin)
    {
        // The ulong coin amount is cast to int before damping, since SetTargetData takes an int.
        _coinResult.SetTargetData((int)coin);
    }


    protected virtual void _BindData()
    {
        _SetLabeText(_coinLabel, _currentValue.ToString());
    }
}
