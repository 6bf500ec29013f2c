/*
 * Shows one hunt taken once from TD "PetAdventureMission_InHuntingMain". OnStart seeds TD
 * "UsedPetId_InHuntDetail" with the pets of a started hunt, or an empty set, and that dictionary
 * is the shared state: UsedPets reads up to three of its keys, and UpdateHuntDetail recomputes
 * effect, award and time from them on every call. OnEnd removes the key. isDouble starts from the
 * hunt and flips on each SelectDouble, which redraws.
 */
using System.Collections.Generic;
using System.Linq;
using GameSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// One pet treasure hunt (TD "PetAdventureMission_InHuntingMain"): the pets sent (chosen in
    /// SelectMissionPet through TD "UsedPetId_InHuntDetail"), the skills they bring, the award and
    /// its double option; starting it sends PetAdventureStart, a started one can be finished at
    /// once for diamonds.
    /// </summary>
    public class UIBinderPetTreasureHuntDetail : UIBinder
    {
        /// <summary>
        /// Set in OnStart; while null every action and redraw returns at once.
        /// </summary>
        private pet_adventure_info adventure;
        /// <summary>
        /// Filled by each UpdateHuntDetail; before the first run ToActiveSeekSkillDetail does
        /// nothing.
        /// </summary>
        private UIFeaturePet.PetAdventure_effect effect;
        private bool isDouble;

        public UIBinderPetTreasureHuntDetail( int uiPanelType, int instanceID ) : base( uiPanelType, instanceID )
        {
        }

        public override void OnStart()
        {
            base.OnStart();
            onUpdateTxt( (int)UIHandler.Objs_PetTreasureHuntDetail.Txt_StartSeek, DataParserHelper.getMessage( 4025 ) );
            onUpdateTxt( (int)UIHandler.Objs_PetTreasureHuntDetail.Txt_LineUp, DataParserHelper.getMessage( 4113 ) );
            if ( TD.obj.ContainsKey( "PetAdventureMission_InHuntingMain" ) )
            {
                adventure = (pet_adventure_info)TD.obj["PetAdventureMission_InHuntingMain"];
                TD.obj.Remove( "PetAdventureMission_InHuntingMain" );
            }
            if ( adventure == null )
            {
                return;
            }
            // For a started hunt each nonzero pet id becomes a key with value 1; for an unstarted
            // one the dictionary stays empty.
            var used = new Dictionary<int, int>();
            if ( adventure.started == 1 )
            {
                foreach ( int p in new[] { adventure.pet_1, adventure.pet_2, adventure.pet_3 } )
                {
                    if ( p != 0 ) used[p] = 1;
                }
            }
            // Written even when empty, replacing any dictionary left from an earlier hunt.
            TD.obj["UsedPetId_InHuntDetail"] = used;
            isDouble = adventure.is_double == 1;
            UpdateHuntDetail();
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI( insID );
        }

        public override void OnEnd()
        {
            base.OnEnd();
            TD.obj.Remove( "UsedPetId_InHuntDetail" );
        }

        public void UpdateHuntDetail()
        {
            if ( adventure == null )
            {
                return;
            }
            // Empty slots hold 0, so one chosen pet gives [id, 0, 0]; the pet list drops the
            // zeros.
            int[] pets = UsedPets();
            effect = UIFeaturePet.GetPetAdventureEffect( adventure.id, pets[0], pets[1], pets[2] );
            bool started = adventure.started == 1;
            onUpdateTxt( (int)UIHandler.Objs_PetTreasureHuntDetail.Txt_LevelName, UIFeaturePet.GetAdvantureName( adventure ) );
            onUpdateLst( (int)UIHandler.Objs_PetTreasureHuntDetail.Lst_Pets, pets.Where( i => i != 0 ).ToList() );
            onUpdateLst( (int)UIHandler.Objs_PetTreasureHuntDetail.Lst_UsedSeekSkill, effect.active_skills.Keys.ToList() );
            // A started hunt shows the award of the running hunt; an unstarted one computes it
            // from the chosen pets and then applies the double flag.
            List<UIFeaturePet.PetAdventure_Award> award = started
                ? UIFeaturePet.GetDoingAdventureAwardLst( adventure )
                : UIFeaturePet.GetFinalAward( UIFeaturePet.GetAdventurAwardLst( adventure, pets[0], pets[1], pets[2] ), isDouble );
            onUpdateLst( (int)UIHandler.Objs_PetTreasureHuntDetail.Lst_MissionAward, award );
            onUpdateTxt( (int)UIHandler.Objs_PetTreasureHuntDetail.Txt_PetExp, effect.display_pet_exp.ToString() );
            // Started hunts show the time left; unstarted ones show the effect's final duration as
            // a number.
            onUpdateTxt( (int)UIHandler.Objs_PetTreasureHuntDetail.Txt_Time, started
                ? UIFeaturePet.GetLeftTimeString( adventure.start_time, adventure.final_duration )
                : effect.final_duration.ToString() );
            onUpdateToggle( (int)UIHandler.Objs_PetTreasureHuntDetail.Tog_UsedDouble, isDouble );
            onUpdateState_ShowOrHide( (int)UIHandler.Objs_PetTreasureHuntDetail.Txt_QuickFinished, started );
            onUpdateState_ShowOrHide( (int)UIHandler.Objs_PetTreasureHuntDetail.Txt_StartSeek, !started );
            onUpdateState_ShowOrHide( (int)UIHandler.Objs_PetTreasureHuntDetail.Txt_LineUp, !started );
        }

        public void ToActiveSeekSkillDetail()
        {
            if ( effect == null )
            {
                return;
            }
            TD.obj["PetAdventureActiveSkill_InHuntingMain"] = effect.active_skills;
            UIHub.instance.LoadUI( UIPanelType.UsedSeekSkillDetail );
        }

        public void LineUp()
        {
            if ( adventure == null || adventure.started == 1 )
            {
                return;
            }
            // The hunt id goes through TD.val to the selection panel before it opens.
            TD.val["PetAdventureId_InPetMain"] = adventure.id;
            UIHub.instance.LoadUI( UIPanelType.SelectMissionPet );
        }

        public void SelectDouble()
        {
            isDouble = !isDouble;
            UpdateHuntDetail();
        }

        public void StartSeek()
        {
            if ( adventure == null || adventure.started == 1 )
            {
                return;
            }
            int[] pets = UsedPets();
            // An empty first slot means no pet was chosen, so only a tip shows and nothing is
            // sent.
            if ( pets[0] == 0 )
            {
                UIHudText_ValsChangeTip.instance.Show( DataParserHelper.getMessage( 10031 ), 400f );
                return;
            }
            Protocol_character.PetAdventureStart( adventure.id, pets[0], pets[1], pets[2], isDouble ? 1 : 0 );
        }

        public void QuickFinished()
        {
            if ( adventure == null || adventure.started != 1 )
            {
                return;
            }
            // The price per hour times the hours left, cast to int: a price of 10 with 3 hours
            // left asks 30 diamonds.
            int leftHour = UIFeaturePet.GetLeftAboutHour( adventure.start_time, adventure.final_duration );
            int needDiamond = (int)( PrototypeStorage.Instance.s_pet_adventure_setting.quiick_finish_price * leftHour );
            UIHub.instance.LoadCheckCostDialogUI( DataParserHelper.getMessage( 4473 ), UIFeatureCommon.GetItemIcon( 2 ), needDiamond, DataParserHelper.getMessage( 4022 ),
                new Dictionary<UIEnum_CheckDlgBtnType, string>
                {
                    { UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage( 4015 ) },
                    { UIEnum_CheckDlgBtnType.Cancel, DataParserHelper.getMessage( 4016 ) },
                },
                ( UIEnum_CheckDlgBtnType btn ) =>
                {
                    // Only Confirm acts; any other button closes the dialog with no effect.
                    if ( btn != UIEnum_CheckDlgBtnType.Confirm )
                    {
                        return;
                    }
                    // The diamond balance is checked here before sending; the running award list
                    // is stored in TD just before the commit request.
                    if ( PlayerManager.Instance.CurrencyMgr.GetCurrency( CurrencyType.Diamond ).Stack >= needDiamond )
                    {
                        TD.obj["PetAdwentureAwardLst"] = UIFeaturePet.GetDoingAdventureAwardLst( adventure );
                        Protocol_character.PetAdventureCommit( adventure.id, 1 );
                    }
                    else
                    {
                        UIHudText_ValsChangeTip.instance.Show( DataParserHelper.getMessage( 4017 ), 400f );
                    }
                } );
        }

        int[] UsedPets()
        {
            int[] pets = new int[3];
            if ( TD.obj.ContainsKey( "UsedPetId_InHuntDetail" ) )
            {
                int i = 0;
                // Keys are taken in the dictionary's enumeration order; any beyond the third are
                // ignored and unfilled slots stay 0.
                foreach ( int id in ( (Dictionary<int, int>)TD.obj["UsedPetId_InHuntDetail"] ).Keys )
                {
                    if ( i < 3 ) pets[i++] = id;
                }
            }
            return pets;
        }
    }
}
