/*
 * Builds the weapon star-up panel. AddReference resolves the widgets and hides the star-up effect,
 * and SetItem binds the weapon and draws its attributes plainly. UpdateData plays the effect,
 * which is timed by a scale component on the effect object. When the timer ends, the attributes
 * animate from the previous star's growth to the current one. When that animation ends, the
 * attribute list's OnEffectEnd redraws the plain values and hides the effect again.
 */
using System.Collections.Generic;
using UnityEngine;
    public class UIWeaponStarUpComponent : UIWeaponComponetBase
    {
        private UILabel _gatherTypeCaption;
        private UILabel _gatherTypeLabel;
        private GameObject _levelUpBtn;
        private EnitityAttributeList _attributeList;
        private UIEnitityStarsComponent _starsList;
        private UIItemTempleteWithName _item;
        private RoleSPDampTemplete _chipProcessCompoent;
        /// <summary>
        /// Kept inactive, with its Frame child off, except while the effect is playing.
        /// </summary>
        private GameObject _starUpEffect;
        private UILabel _coinCaption;
        private UILabel _coinLabel;

        public override void AddEventListener()
        {
            base.AddEventListener();
            UIEventListener.Get(_levelUpBtn).onClick = _CombinBtnOnClick;
            _attributeList.OnEffectEnd = _EndEffects2;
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
            _starUpEffect.SetActive(false);
        }



        public override void AddReference()
        {
            base.AddReference();
            _levelUpBtn = transform.Find("Buttons/ButtonBack").gameObject;
            _attributeList = transform.Find("Attributes").GetComponent<EnitityAttributeList>();

            _attributeList.Show();

            _item = transform.Find("Item").GetComponent<UIItemTempleteWithName>();
            _item.AddReference();

            _starsList = transform.Find("Stars").GetComponent<UIEnitityStarsComponent>();
            _starsList.InitSize(6);
            _starsList.AddReference();

            _chipProcessCompoent = transform.Find("FragCnt").GetComponent<RoleSPDampTemplete>();
            _chipProcessCompoent.Show();

            _chipProcessCompoent.SetMaxValue(1);
            _chipProcessCompoent.SetValue(1);

            _gatherTypeCaption = transform.Find("RoadTemp/Caption").GetComponent<UILabel>();
            _gatherTypeLabel = transform.Find("RoadTemp/Label").GetComponent<UILabel>();
            _starUpEffect = transform.Find("FX_Item_StarUp").gameObject;

            _InitEffect();
            _SetCaptions();    
        }

        /// <summary>
        /// Used both to hide the effect and to reset it before each show, so every play starts from
        /// the same state.
        /// </summary>
        private void _InitEffect() 
        {
            _starUpEffect.SetActive(false);
            _starUpEffect.transform.Find("Frame").gameObject.SetActive(false);
        }

        /// <summary>
        /// The effect starts before _Bind. The attribute animation runs only after the effect's
        /// timer ends.
        /// </summary>
        public override void UpdateData() 
        {
            base.UpdateData();
            _StartSuccessEffect();
            _SetChipProcess();
            _Bind();
        }

        public override void SetData(ulong id)
        {
            base.SetData(id);
        }
        public override void SetItem(int id)
        {
            base.SetItem(id);
            _Bind();
            _ResetAttributes();
        }

        protected override void _Bind()
        {
            base._Bind();
            _SetChipProcess();
        }

        private void _SetChipProcess() 
        {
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
        /// The requirement is looked up for the current level, so the check passes when the level
        /// is at least the value returned for it.
        /// </summary>
        private bool _IsWeaponLevelArrived()
        {
            int level = _GetLevel();
            int requiredLevel = LocalPlayerControler.Instance.GetRequiredLevelForWeaponStarUp(level);
            return level >= requiredLevel;
        }

        private bool _IsChipEnough()
        {
            return false;
        }


        /// <summary>
        /// Chips are checked first, then the five-star cap, where a Star of 5 or more shows text
        /// entry 309. Each failure opens the touch-notice window and returns.
        /// </summary>
        private void _CombinBtnOnClick(GameObject go)
        {
            int need = LocalPlayerControler.Instance.GetLevelOfEnitity(_id);
            uint id = (uint)_GetWeaponStruct().ID;
            int level = LocalPlayerControler.Instance.GetArtifactProperty(id).Level;
            if (!_IsChipEnough())
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(141).Name);
                return;
            }

            if (LocalPlayerControler.Instance.GetArtifactProperty(id).Star >= 5)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(309).Name);
                return;
            }

            List<int> templateIDs = new List<int>();
        }

        /// <summary>
        /// Same formula as the magic panel, but the step is by star instead of level.
        /// </summary>
        private void _GetDataAttributes(bool isReflesh, ref List<AttrbuiteData> attributeList)
        {
            int star = 0;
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
                // With isReflesh, the current value uses GrowthValue[Star-2] and the plus value
                // uses [Star-1], which needs Star of at least 2. Otherwise they use [Star-1] and
                // [Star], which needs a growth entry at index Star. For example, PropertyValue
                // 100, level 10 and growths 200 then 300 give 120 and 130.
                if (isReflesh)
                {
                    atriData.AttributeValue = (int)(weaponStruct.BasicAttribute[i].PropertyValue + artifactProperty.Level *
                        weaponStruct.BasicAttribute[i].GrowthValue[artifactProperty.Star - 2] * 0.01f);
                    atriData.AttributePlusValue = (int)(weaponStruct.BasicAttribute[i].PropertyValue + artifactProperty.Level *
                         weaponStruct.BasicAttribute[i].GrowthValue[artifactProperty.Star - 1] * 0.01f);
                }
                else
                {
                    atriData.AttributeValue = (int)(weaponStruct.BasicAttribute[i].PropertyValue + artifactProperty.Level *
                        weaponStruct.BasicAttribute[i].GrowthValue[artifactProperty.Star - 1] * 0.01f);
                    atriData.AttributePlusValue = (int)(weaponStruct.BasicAttribute[i].PropertyValue + artifactProperty.Level *
                         weaponStruct.BasicAttribute[i].GrowthValue[artifactProperty.Star] * 0.01f);
                }

                list.Add(atriData);
            }

            attributeList = list;
        }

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

        /// <summary>
        /// Cost from the weapon level and the inherited _selectedIndex.
        /// </summary>
        private long _GetRequiredCoin()
        {
            uint id = (uint)_GetWeaponStruct().ID;
            int level = LocalPlayerControler.Instance.GetArtifactProperty(id).Level;
            return LocalPlayerControler.Instance.GetRequiredCoinToLevelUpForWeapon(level, _selectedIndex);
        }

        private void _SetLevelBtnCaption()
        {
            _levelUpBtn.transform.Find("Caption").GetComponent<UILabel>().text = _GetTextName(137);
        }

        /// <summary>
        /// Scaling the effect object from one to one over 2 seconds acts only as a timer for
        /// _EndEffect.
        /// </summary>
        private void _StartSuccessEffect()
        {
            _ShowSuccessEffect();
            UIScaleItemN2 itemScale = UIScaleItemN2.Get(_starUpEffect);
            itemScale.OnScaleEnd = _EndEffect;
            itemScale.StartScale(Vector3.one, Vector3.one, 2.0f, 0);
        }

        private void _ShowSuccessEffect()
        {
            _InitEffect();
            _starUpEffect.SetActive(true);
        }

        /// <summary>
        /// Hides the effect, then animates the attributes with the refresh pair.
        /// </summary>
        private void _EndEffect()
        {
            _InitEffect();
            _StartAttributesEffect();
        }

        /// <summary>
        /// Runs when the attribute animation ends: plain values again, and the effect hidden.
        /// </summary>
        private void _EndEffects2()
        {
            _ResetAttributes();
            _InitEffect();
        }

        private void _ResetAttributes()
        {
            List<AttrbuiteData> list = new List<AttrbuiteData>();
            _GetDataAttributes(false, ref list);
            _attributeList.SetData(list);
        }

        private void _StartAttributesEffect()
        {

            List<AttrbuiteData> list = new List<AttrbuiteData>();
            _GetDataAttributes(true, ref list);
            _attributeList.UpdateData(list);

        }

        private void _SetGatherWay()
        {
            _gatherTypeLabel.text = _GetTextName(135);
        }

        private void _SetGatherWapCaption()
        {
            _gatherTypeCaption.text = _GetTextName(106);
        }
    }
