/*
 * Represents one equipped-skill slot of the character panel, identified by the int index given to
 * OnStart. InitSlot reads the current mode from TD.val and looks up the equipped skill for this
 * slot in the PVE or PVP bag. It writes that skill's id, or 0, into the slot keys that
 * UIBinderItemSkill.DoReplace reads, then shows the slot as locked, open or filled. SelectSkill
 * records this slot as selected in TD.val and broadcasts "mode|index"; UpdateSlot receives such a
 * payload and reruns InitSlot. Without a mode entry in TD.val, OnStart and InitSlot store only the
 * index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using GameSystem;
using GameSystem.SkillSystem;

namespace WelriLix.Business.UI
{
    public partial class UIBinderItemSkillSlot : UIBinder
    {
        private int _SlotIndex;
        private int _SlotStatus;
        private Skill _Skill = null;
        /// <summary>
        /// Badge key built in OnStart and removed in OnEnd.
        /// </summary>
        private string _SkillSlotNewKey = string.Empty;

        public UIBinderItemSkillSlot( int uiPanelType, int instanceID ):base(uiPanelType, instanceID){}

        private int SlotIndex
        {
            get
            {
                return _SlotIndex;
            }
            set
            {
                _SlotIndex = value;
            }
        }

        /// <summary>
        /// 0 is locked (lock shown), 1 is open and empty (add icon shown), and 2 holds a skill
        /// (Btn_NotEnough shown). Each assignment first hides all three widgets.
        /// </summary>
        private int SlotStatus
        {
            get
            {
                return _SlotStatus;
            }
            set
            {
                _SlotStatus = value;
                onUpdateState( (int)Btn.Btn_NotEnough, UIStateType.Hide );
                onUpdateState( (int)Img.Img_Add, UIStateType.Hide );
                onUpdateState( (int)Img.Btn_Lock, UIStateType.Hide );
                switch ( _SlotStatus )
                {
                    case 0:
                        {
                            onUpdateState( (int)Img.Btn_Lock, UIStateType.Show );
                        }
                        break;
                    case 1:
                        {
                            onUpdateState( (int)Img.Img_Add, UIStateType.Show );
                        }
                        break;
                    case 2:
                        {
                            onUpdateState( (int)Btn.Btn_NotEnough, UIStateType.Show );

                        }
                        break;
                }
            }
        }

        public override void OnStart( object info )
        {
            base.OnStart( info );
            // info must be a boxed int; any other value throws here.
            SlotIndex = (int)info;
            if ( TD.val.ContainsKey( "CharaSkill_CurrentSkillMode" ) == false )
            {
                return;
            }
            int skillmode = (int)TD.val["CharaSkill_CurrentSkillMode"];
            // The badge key is a mode prefix plus the 1-based slot number, so slot 0 in PVP gives
            // "10_1".
            if ( skillmode == 0 )
            {
                _SkillSlotNewKey = "9_" + ( SlotIndex + 1 ).ToString();
            }
            else
            {
                _SkillSlotNewKey = "10_" + ( SlotIndex + 1 ).ToString();
            }
            UIFeatureNew.instance.Add( _SkillSlotNewKey, insID, (int)Img.Img_New , false );
            InitSlot( SlotIndex );
        }

        public void InitSlot( int slotIndex )
        {
            if ( TD.val.ContainsKey( "CharaSkill_CurrentSkillMode" ) == false )
            {
                return;
            }
            int skillmode = (int)TD.val["CharaSkill_CurrentSkillMode"];
            bool hasskill = false;
            // The fresh collection is always replaced by either branch. If GetSkillBag returns
            // null, bag is null and an empty slot is shown as locked below.
            SkillCollection bag = new SkillCollection();
            if ( skillmode == 0 )
            {
                bag = PlayerManager.Instance.player.SkillMgr.GetSkillBag( SkillCollectionType.PVESkillBag );
                if ( bag != null )
                {
                    // Bag entries are read at SlotIndex + 1, so this slot needs Count >= SlotIndex
                    // + 2; for example, Count 3 covers slots 0 and 1. The lookup uses the
                    // SlotIndex field, while the key writes and the status below use the slotIndex
                    // parameter; OnStart and UpdateSlot pass the same value for both.
                    if ( bag.Skills.Count - 1 >= SlotIndex + 1 )
                    {
                        _Skill = PlayerManager.Instance.player.SkillMgr.GetEquipedSkill( SkillCollectionType.PVESkillBag, SlotIndex + 1 );
                        hasskill = ( _Skill == null ) ? false : true;
                    }
                    else
                    {
                        hasskill = false;
                    }
                }
                // An empty slot writes 0, so each key always reflects the latest refresh.
                if ( slotIndex == 0 )
                {
                    if ( hasskill )
                    {
                        TD.val["CharaSkill_PVEFirstSkill"] = _Skill.Id;
                    }
                    else
                    {
                        TD.val["CharaSkill_PVEFirstSkill"] = 0;
                    }

                }
                if ( slotIndex == 1 )
                {
                    if ( hasskill )
                    {
                        TD.val["CharaSkill_PVESecondSkill"] = _Skill.Id;
                    }
                    else
                    {
                        TD.val["CharaSkill_PVESecondSkill"] = 0;
                    }
                }
                if ( slotIndex == 2 )
                {
                    if ( hasskill )
                    {
                        TD.val["CharaSkill_PVEThirdSkill"] = _Skill.Id;
                    }
                    else
                    {
                        TD.val["CharaSkill_PVEThirdSkill"] = 0;
                    }
                }

            }
            else
            {
                bag = PlayerManager.Instance.player.SkillMgr.GetSkillBag( SkillCollectionType.PVPSkillBag );
                if ( bag != null )
                {
                    if ( bag.Skills.Count - 1 >= SlotIndex + 1 )
                    {
                        _Skill = PlayerManager.Instance.player.SkillMgr.GetEquipedSkill( SkillCollectionType.PVPSkillBag, SlotIndex + 1 );
                        hasskill = ( _Skill == null ) ? false : true;
                    }
                    else
                    {
                        hasskill = false;
                    }
                }
                if ( slotIndex == 0 )
                {
                    if ( hasskill )
                    {
                        TD.val["CharaSkill_PVPFirstSkill"] = _Skill.Id;
                    }
                    else
                    {
                        TD.val["CharaSkill_PVPFirstSkill"] = 0;
                    }

                }
                if ( slotIndex == 1 )
                {
                    if ( hasskill )
                    {
                        TD.val["CharaSkill_PVPSecondSkill"] = _Skill.Id;
                    }
                    else
                    {
                        TD.val["CharaSkill_PVPSecondSkill"] = 0;
                    }
                }
                if ( slotIndex == 2 )
                {
                    if ( hasskill )
                    {
                        TD.val["CharaSkill_PVPThirdSkill"] = _Skill.Id;
                    }
                    else
                    {
                        TD.val["CharaSkill_PVPThirdSkill"] = 0;
                    }
                }
            }

            // An empty slot is open when its 1-based number fits within bag.SkillMax: SkillMax 2
            // opens slots 0 and 1 and locks slot 2. A null bag always gives locked.
            if ( hasskill == false )
            {
                if ( bag != null && slotIndex + 1 <= bag.SkillMax )
                {
                    //开启
                    SlotStatus = 1;
                }
                else
                {
                    //未开启
                    SlotStatus = 0;
                }
            }
            else
            {
                SlotStatus = 2;
                // Only a filled slot passes its skill to the info child.
                this.onUpdateSonItem<Skill>( (int)UIInfo.UIBinderItemSkillInfo_t, _Skill );
            }
        }

        /// <summary>
        /// Requires the mode key in TD.val, since the cast throws without it. The payload joins the
        /// mode and slot with '|', for example "1|2" for PVP slot 2.
        /// </summary>
        public void SelectSkill()
        {
            int skillmode = (int)TD.val["CharaSkill_CurrentSkillMode"];

            if ( skillmode == 0 )
            {
                TD.val["CharaSkill_Current_PVESelectedSkillSlot"] = SlotIndex;
            }
            else
            {
                TD.val["CharaSkill_Current_PVPSelectedSkillSlot"] = SlotIndex;
            }
            UINotifyMgr.Broadcast<string>( "UI_SelectSkillSlot_CharaSkill", skillmode.ToString() + "|" + SlotIndex.ToString() );
        }

        public void UpdateSlot( string Con )
        {
            // Re-initialises this item's own slot; the index from the message is parsed but not
            // used for the refresh. A payload without '|' throws.
            int idx = int.Parse( Con.Split( '|' )[1] );
            InitSlot( SlotIndex );
        }

        /// <summary>
        /// Clears the skill reference before base teardown, then drops the badge key.
        /// </summary>
        public override void OnEnd()
        {
            _Skill = null;
            base.OnEnd();
            UIFeatureNew.instance.Remove( _SkillSlotNewKey, insID, (int)Img.Img_New , false );
        }

    }
}
