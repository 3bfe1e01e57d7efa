/*
 * Builds the weapon magic-upgrade panel. The local player's items of item type 0 are loaded into
 * WeaponMagicItemManager and shown in a drag panel of UIWeaponMagicSelectItem cells. Each click on
 * a cell tells the manager and starts a flying-icon animation on this panel. The manager's
 * OnReflesh callback makes the panel rebuild the list, the coin cost and the experience preview
 * from the current selection. When UpdateData is called, the panel plays the enhance effect, then
 * reloads items, rebinds from the artifact property and animates the attribute changes.
 */
using System.Collections.Generic;
using UnityEngine;

    /// <summary>
    /// Entry in the selectable item list. SelectedCount is how many units are chosen, and
    /// TotalCount is the cap checked before another unit can be chosen. Both Equals and == compare
    /// only ItemTemplate, so two entries for the same template are equal whatever their counts.
    /// </summary>
    public class ItemCheckData : ItemDataBase
    {
        public int SelectedCount;
        public int TotalCount;
        public ItemCheckData()
        {
            ItemType = BaseCommonItemEnum.Item;
        }

        public override bool Equals(object other)
        {

            // Any object that is not an ItemCheckData, including null, compares unequal.
            if (!(other is ItemCheckData)) return false; ItemCheckData otherData = (ItemCheckData)other;
            return ItemTemplate == otherData.ItemTemplate;

        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Like Equals, the operators decide equality by template alone.
        /// </summary>
        public static bool operator ==(ItemCheckData lhs, ItemCheckData rhs)
        {
            return lhs.ItemTemplate == rhs.ItemTemplate;
        }
        public static bool operator !=(ItemCheckData lhs, ItemCheckData rhs)
        {
            return !(lhs.ItemTemplate == rhs.ItemTemplate);
        }
    }

    /// <summary>
    /// Item slot that adds a six-star row, filled from the Stars value of its bound data.
    /// </summary>
    public class UIWeaponSlotBase : UIItemSlotBaseN
    {
        private UIEnitityStarsComponent _starsList;
        public override void AddReference()
        {
            base.AddReference();
            // The row is sized to six stars and cleared to zero until data is bound.
            _starsList = transform.Find("Stars").GetComponent<UIEnitityStarsComponent>();
            _starsList.InitSize(6);
            _starsList.AddReference();
            _starsList.SetData(0);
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

        public override void SetData(object data)
        {
            base.SetData(data);
        }

        protected override void _Bind() 
        {
            base._Bind();
            _BindStars();
        }
        protected virtual void _BindStars() 
        {
            // _data must be a WeaponDataBase here, or the cast throws.
            int star = ((WeaponDataBase)_data).Stars;
            _starsList.SetData(star);
        }
        private bool _IshaveWeaponItemInBG()
        { 
            return false;
        }
    }
    /// <summary>
    /// Weapon data for an item cell. UIWeaponMagicComponent._Bind fills ItemTemplate, Stars and
    /// Level from the player's artifact property.
    /// </summary>
    public class WeaponDataBase : ItemDataBase
    {
        public uint ServantTempletID;
        public int Stars;
        public int Level;
        public WeaponDataBase()
        {
            ItemType = BaseCommonItemEnum.Weapon;
        }
        
    }

    /// <summary>
    /// Cell in the selectable item list. Clicking the cell chooses one more unit through
    /// WeaponMagicItemManager, and clicking its Tag child calls DelItem for the cell's template.
    /// </summary>
    public class UIWeaponMagicSelectItem : UIItemTempleteWithName
    {
        /// <summary>
        /// Set by UIWeaponMagicComponent to _StartFlow. It receives the cell's world position and
        /// data for the flying-icon animation.
        /// </summary>
        public UIDelegate.Dele<Vector3, ItemCheckData> OnSelected;
        private GameObject _removeObj;
        private UILabel _numLabel;
       
        public override void AddEventListener() 
        {
            base.AddEventListener();

            UIEventListener.Get(_removeObj).onClick = _RemoveObjOnClick;
            UIEventListener.Get(gameObject).onClick = _ItemOnClick;
        }
        
        public override void AddReference() 
        {
            base.AddReference();
            _numLabel = transform.Find("NumLabel").GetComponent<UILabel>();
            _removeObj = transform.Find("Tag").gameObject;
        }
        protected override void _Bind() 
        {
            base._Bind();
            _SetNum();
        }

        protected void _SetNum() 
        {
                ItemCheckData data = (ItemCheckData)_GetCommonItemStruct();

                // Text entry 143 is the format string, with SelectedCount as argument 0 and
                // TotalCount as argument 1. For example, 2 chosen of 5 fills them with 2 and 5.
                _numLabel.text = string.Format(_GetTextName(143), data.SelectedCount, data.TotalCount);

                // The remove tag is visible only while at least one unit is chosen.
                _removeObj.SetActive(data.SelectedCount>0);
        }

        private void _ItemOnClick(GameObject go) 
        {
            ItemCheckData data = (ItemCheckData)_GetCommonItemStruct();
            // Once the cap is reached, for example SelectedCount 5 of TotalCount 5, a click starts
            // no animation and makes no manager call.
            if (data.SelectedCount >= data.TotalCount)
            {
                return;
            }

            // The flying icon is started before the manager is told, using the cell's data as it
            // is at click time.
            if (OnSelected != null) 
            {
                OnSelected(go.transform.position,data);
            }

            // AddItem receives the template together with the TotalCount cap.
            WeaponMagicItemManager.Instance.AddItem(data.ItemTemplate, data.TotalCount);
        }

        private void _RemoveObjOnClick(GameObject go) 
        {
            ItemCheckData data = (ItemCheckData)_GetCommonItemStruct();

            WeaponMagicItemManager.Instance.DelItem(data.ItemTemplate);
        }
    }
    public class SlotDataBase
    {
        public int SlotIndex;
    }

    /// <summary>
    /// Magic-upgrade panel. AddReference must run before SetItem, because it resolves every child
    /// widget used later. The item selection itself is held in WeaponMagicItemManager, not in this
    /// class.
    /// </summary>
    public class UIWeaponMagicComponent : UIWeaponComponetBase
    {
        private UILabel _gatherTypeCaption;
        private UILabel _gatherTypeLabel;
        private GameObject _levelUpBtn;
        private EnitityAttributeList _attributeList;
        private UIEnitityStarsComponent _starsList;
        private UIItemTempleteWithName _item;
        /// <summary>
        /// Experience bar. Its maximum is the experience for the next magic level, and its delta
        /// previews the selected experience plus the weapon's stored experience.
        /// </summary>
        private RoleSPDampTemplete _chipProcessCompoent;
        private UILabel _coinCaption;
        private UILabel _coinLabel;

        private UIDragPanelOptimise _dragPanel;
        private GameObject _flowRoot;
        private GameObject _flowItemTemplete;
        private GameObject _magicUpEffect;
        private Dictionary<int, ItemCheckData> _dataDic = new Dictionary<int, ItemCheckData>();
        public override void AddEventListener() 
        {
            base.AddEventListener();
            UIEventListener.Get(_levelUpBtn).onClick = _CombinBtnOnClick;
            // Assigning with = replaces any earlier handler. RemoveEventListener sets it back to
            // null, so the panel stops redrawing after listeners are removed.
            WeaponMagicItemManager.Instance.OnReflesh = _BindItems;
            // When the attribute list finishes its number animation, the values are redrawn
            // plainly.
            _attributeList.OnEffectEnd = _EndEffects2;
        }
        public override void RemoveEventListener() 
        {
            base.RemoveEventListener();
            WeaponMagicItemManager.Instance.OnReflesh = null;
        }

        public override void Show()
        {
            base.Show();
        }

        public override void Hide()
        {
            base.Hide();
            // A running enhance effect is not left active while the panel is hidden.
            _magicUpEffect.SetActive(false);
        }

       

        public override void AddReference()
        {
            base.AddReference();
            _levelUpBtn = transform.Find("Buttons/ButtonBack").gameObject;
            _attributeList = transform.Find("Attributes").GetComponent<EnitityAttributeList>();

            _attributeList.Show();

            _item = transform.Find("Item").GetComponent<UIItemTempleteWithName>();
            _item.AddReference();
            
            _flowItemTemplete = transform.Find("FlowItem").gameObject;

            _starsList = transform.Find("Stars").GetComponent<UIEnitityStarsComponent>();
            _starsList.InitSize(6);
            _starsList.AddReference();

            // The bar starts full at 1 of 1 with a process time of 1.5. _Bind later sets the real
            // maximum.
            _chipProcessCompoent = transform.Find("FragCnt").GetComponent<RoleSPDampTemplete>();
            _chipProcessCompoent.Show();
            _chipProcessCompoent.SetProcessTime(1.5f);
            _chipProcessCompoent.SetMaxValue(1);
            _chipProcessCompoent.SetValue(1);

            _gatherTypeCaption = transform.Find("RoadTemp/Caption").GetComponent<UILabel>();
            _gatherTypeLabel = transform.Find("RoadTemp/Label").GetComponent<UILabel>();
            _flowRoot = transform.Find("RoadTemp").gameObject;
            _dragPanel = transform.Find("RoadTemp/Panel").GetComponent<UIDragPanelOptimise>();
            _coinLabel = transform.Find("Coin/Label").GetComponent<UILabel>();
            _magicUpEffect = transform.Find("FX_Item_Enhance").gameObject;

            // The captions come from fixed text entries, so they are set once here.
            _SetCaptions();
        }

        public override void UpdateData() 
        {
            base.UpdateData();
            // Rebinding does not happen here. It happens in _EndEffect when the effect's timer
            // runs out.
            _StartSuccessEffect();
        }

        public override void SetData(ulong id)
        {
            base.SetData(id);
        }
        /// <summary>
        /// Items must be loaded into the manager before BindItemsNotIncludeExp, because the list is
        /// read from the manager. Attributes are then drawn plainly for the chosen weapon.
        /// </summary>
        public override void SetItem(int id)
        {
            base.SetItem(id);
            _InitItems();
            BindItemsNotIncludeExp();
            _Bind();
            _ResetAttributes();
            
        }

        protected override void _Bind()
        {
            base._Bind();
            // Star, level and magic come from the player's artifact property, not from the static
            // weapon table.
            uint id = (uint)_GetWeaponStruct().ID;
            ArtifactProperty pro = LocalPlayerControler.Instance.GetArtifactProperty(id);
            int star = pro.Star;
            int level = pro.Level;
            uint magic = pro.Magic;
            _starsList.SetData(star);

            WeaponDataBase weaponDataBase = new WeaponDataBase();
            weaponDataBase.ItemTemplate = _GetWeaponStruct().ID;
            weaponDataBase.Stars = star;
            weaponDataBase.Level = level;

            _item.Show();
            _item.SetData(weaponDataBase);

            int color = _GetWeaponStruct().Color.Value;
            // The maximum is looked up for the next magic level at the weapon's color. For
            // example, magic 2 asks for level 3.
            int requiredExpForMax = LocalPlayerControler.Instance.GetRequiredChipNumForWeaponMagicUp((int)magic + 1, color);
            _chipProcessCompoent.SetMaxValue(requiredExpForMax);

            _SetCoinAndExpLabel();
        }

        /// <summary>
        /// Recomputes only the bar maximum, with the same next-level lookup as _Bind.
        /// </summary>
        private void _SetMaxChipValue() 
        {
            uint id = (uint)_GetWeaponStruct().ID;
            ArtifactProperty pro = LocalPlayerControler.Instance.GetArtifactProperty(id);
            uint magic = pro.Magic;
            int color = _GetWeaponStruct().Color.Value;
            int requiredExpForMax = LocalPlayerControler.Instance.GetRequiredChipNumForWeaponMagicUp((int)magic + 1, color);
            _chipProcessCompoent.SetMaxValue(requiredExpForMax);
        }


        private int _GetLevel()
        {
            uint id = (uint)_GetWeaponStruct().ID;
            int level = LocalPlayerControler.Instance.GetArtifactProperty(id).Level;
            return level; 
        }

        private void _SetCaptions()
        {
            _SetLevelBtnCaption();
            _SetGatherWay();
            _SetGatherWapCaption();
        }

        /// <summary>
        /// Passes when the weapon level reaches the requirement for the next magic level. For
        /// example, magic 3 compares the level with the requirement for 4.
        /// </summary>
        private bool _IsWeaponLevelArrived()
        {
            uint id = (uint)_GetWeaponStruct().ID;
            ArtifactProperty pro = LocalPlayerControler.Instance.GetArtifactProperty(id);
            int level = pro.Level;
            int star = pro.Magic;
            int requiredLevel = LocalPlayerControler.Instance.GetRequiredWeaponLevelForWeaponMagicUp(star + 1);
            return level >= requiredLevel;
        }

        /// <summary>
        /// Compares the cost of the current selection with the player's JinBi. An empty selection
        /// costs 0 and passes.
        /// </summary>
        private bool _IsCoinEnough()
        {
            long coinRequired=0;
            long expAdd = 0;
            _TryGetRequiredCoin(ref coinRequired, ref expAdd);
            long haveCoin = Player.LocalPlayer.Property.JinBi.Value;
            return coinRequired <= haveCoin;
            
        }


        /// <summary>
        /// Checks run in order: weapon level, then coin, then that at least one unit is chosen.
        /// Each failure opens the touch-notice window with its own text entry and returns. When all
        /// three pass, the manager's selection is cleared.
        /// </summary>
        private void _CombinBtnOnClick(GameObject go)
        {
            int need = LocalPlayerControler.Instance.GetLevelOfEnitity(_id);
            uint id = (uint)_GetWeaponStruct().ID;
            int level = LocalPlayerControler.Instance.GetArtifactProperty(id).Level;
            if (!_IsWeaponLevelArrived())
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(133).Name);
                return;
            }

            List<int> templateIDs = new List<int>();

            List<ItemCheckData> list = new List<ItemCheckData>();
            // Walks the manager's linked list from GetHead until IsEnd, advancing with Next.
            // templateIDs repeats a template once per chosen unit, so 3 units of template 7 give
            // 7, 7, 7. Only its count is checked here.
            ViDoubleLinkNode3<ItemCheckData> itemlinkHead = WeaponMagicItemManager.Instance.GetHead();
            while (!WeaponMagicItemManager.Instance.IsEnd(itemlinkHead))
            {
                list.Add(itemlinkHead.Data);
                for (int i = 0; i < itemlinkHead.Data.SelectedCount; i++)
                {
                    templateIDs.Add(itemlinkHead.Data.ItemTemplate);
                }
                ViDoubleLink3<ItemCheckData>.Next(ref itemlinkHead);
            }

            if (!_IsCoinEnough())
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(3).Name);
                return;
            }

            if (templateIDs.Count == 0)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(310).Name);
                return;
            }

            WeaponMagicItemManager.Instance.Clear();
        }

        /// <summary>
        /// Builds one entry per basic attribute whose PropertyID is not 0. Each value is
        /// PropertyValue + Level × GrowthValue[Star-1] / 100, truncated to int, so Star must be at
        /// least 1.
        /// </summary>
        private void _GetDataAttributes(bool isReflesh, ref List<AttrbuiteData> attributeList)
        {
            int magic = 0;
            List<AttrbuiteData> list = new List<AttrbuiteData>();
            ArtiFactStruct weaponStruct = _GetWeaponStruct();
            ArtifactProperty artifactProperty = LocalPlayerControler.Instance.GetArtifactProperty((uint)weaponStruct.ID);
            for (int i = 0; i < weaponStruct.BasicAttribute.Length; i++)
            {
                if (weaponStruct.BasicAttribute[i].PropertyID == 0)
                {
                    continue;
                }
                WeaponAttributeUpData atriData = new WeaponAttributeUpData();
                atriData.AttributeType = weaponStruct.BasicAttribute[i].PropertyID;
                magic = artifactProperty.Magic;
                // With isReflesh, the current value uses Level-1 and the plus value uses Level, so
                // the pair spans the last level step. For example, PropertyValue 100, growth 250
                // and level 4 give 107 and 110. Otherwise both use Level and give 110.
                if (isReflesh)
                {
                    atriData.AttributeValue = (int)(weaponStruct.BasicAttribute[i].PropertyValue + (artifactProperty.Level - 1) * weaponStruct.BasicAttribute[i].GrowthValue[artifactProperty.Star - 1] * 0.01f);
                    atriData.AttributePlusValue = (int)(weaponStruct.BasicAttribute[i].PropertyValue + (artifactProperty.Level) * weaponStruct.BasicAttribute[i].GrowthValue[artifactProperty.Star - 1] * 0.01f);
                }
                else
                {
                    atriData.AttributeValue = (int)(weaponStruct.BasicAttribute[i].PropertyValue + artifactProperty.Level * weaponStruct.BasicAttribute[i].GrowthValue[artifactProperty.Star - 1] * 0.01f);
                    atriData.AttributePlusValue = (int)(weaponStruct.BasicAttribute[i].PropertyValue + artifactProperty.Level * weaponStruct.BasicAttribute[i].GrowthValue[artifactProperty.Star - 1] * 0.01f);
                }

                list.Add(atriData);
            }

            attributeList = list;
        }

        /// <summary>
        /// Uses SetData for a plain draw and UpdateData for the animated refresh pair.
        /// </summary>
        private void _SetAttributes(bool isReflesh)
        {
            List<AttrbuiteData> list = new List<AttrbuiteData>();
            _GetDataAttributes(isReflesh, ref list);

            if (!isReflesh)
            {


                _attributeList.SetData(list);
            }
            else 
            {
                _attributeList.UpdateData(list);
            }
        }

        private void _EndNumberEffect()
        {
            _ResetAttributes();
        }

        /// <summary>
        /// expAdd sums SelectedCount × m_MagicProvideExp over the selection, and the coin cost is
        /// expAdd × ArtiFactJinbiNeed × GetRequireTimeToMagicUp(color). For example, 3 units at 10
        /// exp give 30, and with factors 5 and 2 that costs 300.
        /// </summary>
        private void _TryGetRequiredCoin(ref long coinRequired, ref long expAdd)
        {
            int color = _GetWeaponStruct().Color.Value;
            coinRequired = 0;
            expAdd = 0;
            List<ItemDataBase> list = new List<ItemDataBase>();
            ViDoubleLinkNode3<ItemCheckData> itemlinkHead = WeaponMagicItemManager.Instance.GetHead();
            while (!WeaponMagicItemManager.Instance.IsEnd(itemlinkHead))
            {
                ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(itemlinkHead.Data.ItemTemplate);
                int count = itemlinkHead.Data.SelectedCount;
                expAdd += count * itemStruct.m_MagicProvideExp;
                ViDoubleLink3<ItemCheckData>.Next(ref itemlinkHead);
            }

            coinRequired = expAdd * (int)ConstValue.ArtiFactJinbiNeed * LocalPlayerControler.Instance.GetRequireTimeToMagicUp(color);
        }

        private void _SetLevelBtnCaption()
        {
            _levelUpBtn.transform.Find("Caption").GetComponent<UILabel>().text = _GetTextName(138);
        }

        private void _SetGatherWay()
        {
            _gatherTypeLabel.text = _GetTextName(135);
        }

        private void _SetGatherWapCaption()
        {
            _gatherTypeCaption.text = _GetTextName(106);
        }

        /// <summary>
        /// Clears the manager, then registers each inventory entry whose item type value is 0, with
        /// its stack count. Because this also runs after the upgrade effect, any selection is
        /// dropped each time.
        /// </summary>
        private void _InitItems()
        {
            WeaponMagicItemManager.Instance.Clear();
            for (int i = 0; i < Player.LocalPlayer.Property.ItemPropertyList.Count; i++)
            {
                int templateID = (int)Player.LocalPlayer.Property.ItemPropertyList[i].Property.TemplateID.Value;
                int stackCount = Player.LocalPlayer.Property.ItemPropertyList[i].Property.StackCount.Value;
                ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(templateID);
                if (itemStruct.m_ItemType.Value != 0)
                {
                    continue;
                }

                WeaponMagicItemManager.Instance.InitItem(templateID, stackCount);
            }
        }

        /// <summary>
        /// OnReflesh handler that redraws the list, the cost and the bar preview.
        /// </summary>
        private void _BindItems() 
        {
            BindItemsNotIncludeExp();
            _SetCoinAndExpLabel();            
        }

        /// <summary>
        /// Copies the manager's entries, in link order, as the drag panel's source list.
        /// </summary>
        private void BindItemsNotIncludeExp()
        {
            List<ItemDataBase> list = new List<ItemDataBase>();
            ViDoubleLinkNode3<ItemCheckData> itemlinkHead = WeaponMagicItemManager.Instance.GetHead();
            while (!WeaponMagicItemManager.Instance.IsEnd(itemlinkHead))
            {
                list.Add(itemlinkHead.Data);
                
                ViDoubleLink3<ItemCheckData>.Next(ref itemlinkHead);
            }
                _UpdateStrangerList(list);
        }

        /// <summary>
        /// A cost above JinBi turns the label red. An equal or lower cost leaves it white.
        /// </summary>
        private void _SetCoinAndExpLabel() 
        {
            long coin = 0;
            long exp = 0;
            _TryGetRequiredCoin(ref coin, ref exp);

            _coinLabel.text = coin.ToString();
            if (coin > Player.LocalPlayer.Property.JinBi.Value)
            {
                _coinLabel.color = Color.red;
            }
            else 
            {
                _coinLabel.color = Color.white;
            }
            // The bar delta is the selected experience plus the stored MagicExp. For example, 30
            // selected and 45 stored give 75.
            _chipProcessCompoent.SetDeltaValue((int)exp + (int)_GetExpProcess());
        }

        /// <summary>
        /// The delta is dropped to 0 first. Scaling from one to one over 1.5 seconds leaves the
        /// size unchanged and acts only as a timer whose end calls _EndEffect.
        /// </summary>
        private void _StartSuccessEffect() 
        {
            _ShowSuccessEffect();
            _chipProcessCompoent.SetDeltaValue(0);
            UIScaleItemN2 itemScale = UIScaleItemN2.Get(gameObject);
            itemScale.OnScaleEnd = _EndEffect;
           itemScale.StartScale(Vector3.one, Vector3.one, 1.5f,0f);
        }

        private void _ShowSuccessEffect() 
        {
                // Deactivating first makes the activation start the effect again, even while it is
                // already active.
                _magicUpEffect.SetActive(false);
                _magicUpEffect.SetActive(true);
        }

        /// <summary>
        /// After the timer, the panel hides the effect, reloads items, rebinds from the new
        /// property values and animates the attribute pair. OnEffectEnd later redraws the
        /// attributes plainly.
        /// </summary>
        private void _EndEffect() 
        {
            _magicUpEffect.SetActive(false);
            _InitItems();
            _Bind();
            _StartAttributesEffect();
        }

        private void _EndEffects2()
        {
            _ResetAttributes();
        }

        private void _ResetAttributes() 
        {
            List<AttrbuiteData> list = new List<AttrbuiteData>();
            _GetDataAttributes(false, ref list);
            _attributeList.SetData( list);
        }

        private void _StartAttributesEffect() 
        {
        
             List<AttrbuiteData> list = new List<AttrbuiteData>();
             _GetDataAttributes(true, ref list);
             _attributeList.UpdateData(list);
            
        }

        private int _GetRequiredExp() 
        {
            ArtiFactStruct weaponStruct = _GetWeaponStruct();
            int color = weaponStruct.Color.Value;
            return weaponStruct.Color.Value;
        }

        private uint _GetExpProcess() 
        {
            ArtiFactStruct weaponStruct = _GetWeaponStruct();
            return LocalPlayerControler.Instance.GetArtifactProperty((uint)weaponStruct.ID).MagicExp;
        }

        private int _GetSelectedExp() 
        {
            return 0;
        }

        

        #region dragpanel
        /// <summary>
        /// Called by the drag panel for each cell it fills. It wires the cell to _StartFlow,
        /// resolves the cell's children and listeners, then binds the data. The data must be
        /// ItemCheckData, because the cell casts to it.
        /// </summary>
        protected void _OnUpdateRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
        {
            ItemDataBase data = (ItemDataBase)dataElement;
            UIWeaponMagicSelectItem com = go.GetComponent<UIWeaponMagicSelectItem>();

            com.OnSelected = _StartFlow;
            com.AddReference();
            com.AddEventListener();

            
            com.SetData(data);
        }

        private void _UpdateStrangerList(List<ItemDataBase> list)
        {
            // Hands the whole list to the panel together with the cell callback.
            _dragPanel.Begin(list, _OnUpdateRefreshItemCallback, 1, 0, 0.0f, null, null);
        }

        #endregion

        /// <summary>
        /// Spawns a half-scale copy of FlowItem under RoadTemp and moves it linearly over 0.3
        /// seconds from the clicked cell to the experience bar. Both points are converted from
        /// world space into the parent's local space and shifted by the offsets (-40,100) and
        /// (170,110). The move is passed as end minus start.
        /// </summary>
        private void _StartFlow(Vector3 startPos, ItemCheckData data) 
        {
            Vector3 localStartPos = (transform.parent.worldToLocalMatrix.MultiplyPoint(startPos)) + new Vector3(-40, 100, 0); 


            Vector3 localEndPos = (transform.parent.worldToLocalMatrix.MultiplyPoint(_chipProcessCompoent.transform.position)) + new Vector3(170, 110, 0);

            UIWeaponItemWithLevel slot = NGUITools.AddChild(_flowRoot, _flowItemTemplete.gameObject).GetComponent<UIWeaponItemWithLevel>();
            
            slot.transform.localPosition = localStartPos;
            slot.gameObject.SetActive(true);
            slot.AddReference();
            slot.SetData(data);
            slot.transform.localScale = Vector3.one / 2;
            UIFlowItemBase flow = UIFlowItemBase.Get(slot.gameObject);
            // The copy is shown when the move starts, and _EndFlowItem only deactivates it.
            flow.OnFlowObjStart = _StartFlowItem;
            flow.OnFlowObjEnd = _EndFlowItem;
            flow.StartFlow(localStartPos, localEndPos - localStartPos, 0.3f, 0f, iTween.EaseType.linear, true);
        }

        private void _StartFlowItem(GameObject go) 
        {
            go.SetActive(true);
        }

        private void _EndFlowItem(GameObject go) 
        {
            go.SetActive(false);
        }
    }
