/*
 * Opens the weapon screen. AddReference finds UIWeaponComponent on the Anchors child, adding one
 * if none is there, and registers it as a sub-panel. SetData stores the ids and forwards them to
 * the component, calling SetData before SetItem.
 */
using UnityEngine;
    public class UIWeaponWnd : ViewController
    {
        private UIWeaponComponent _comp;
        private ulong _id;
        private int _weaponIndex;
        public UIWeaponWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
            : base(model, wndName, prefabName, -1)
        {
        }


        public UIWeaponComponent Comp
        {
            get { return _comp; }
        }

        public override void Open()
        {
            base.Open();
        }

        public override void AddReference()
        {
            _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIWeaponComponent>();
            // With the added fallback, _comp is set once AddReference has run.
            if (_comp == null)
            {
                _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIWeaponComponent>();
            }

            AddSubPanel(_comp);
        }

        public void SetData(ulong id,int weaponID)
        {
            _id = id;
            _weaponIndex = weaponID;

            // Before AddReference has run, the ids are only stored and not forwarded.
            if (_comp != null)
            {
                _comp.SetData(id);
                _comp.SetItem(_weaponIndex);
            }

        }
    }
