/// <summary>
/// UIDampBase widget that caches its child "Label" in AddReference and, on every data bind, writes
/// _currentValue formatted into localized text 120.
/// </summary>
public class ResourceProcessDampComponent : UIDampBase
    {
        UILabel _numLabel;

        public override void AddReference()
        {
            base.AddReference();

            _numLabel = transform.Find("Label").GetComponent<UILabel>();
        }

        protected override void _BindData()
        {
            base._BindData();

            string text = string.Format(_GetTextName(120), _currentValue);

            _SetLabeText(_numLabel, text);

        }
    }
