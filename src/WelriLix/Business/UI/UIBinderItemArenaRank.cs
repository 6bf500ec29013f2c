/*
 * Shows the arena ladder: a three-place podium, each place with a 3D character, name, score and
 * rebirth icon, a list for the places after it, and a row for the local player. OnStart hides the
 * podium and sends the match and leaderboard requests, and InitLadder and InitMyRank read
 * DataStorage to fill the view. Podium models sit in ModleList by place index 0 to 2 for the
 * PlayAnim3DModel methods, and created players sit in man1 to man3 so OnEnd can recycle them.
 * ShowAvter1, 2 or 3 requests a podium player's detail and remembers the id, and ShowAvter then
 * opens the social info panel for it.
 */
using System.Collections.Generic;
using System.Linq;
using WelriLix.Module.UI;
using UnityEngine;
using WelriLix.Module.Data;
using GameSystem;

namespace WelriLix.Business.UI
{
    public class UIBinderItemArenaRank : UIBinder
    {
        public UIBinderItemArenaRank(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        private string _Imgavter1
        {
            set {onUpdateImg(2, value);}
        }

        
        private Character _char3DModule1;
        private CharacterStage _ui3DModle1;
        /// <summary>
        /// Setting this renders the character through slot 2, the same slot the first avatar image
        /// uses. When a stage object comes back, its CharacterStage is inserted at index 0 of
        /// ModleList, so any earlier first-place model must be removed first, as InitLadder does.
        /// When onUpdateRImgByT returns null, nothing is added.
        /// </summary>
        private Character char3DModule1
        {
            set 
            { 
                _char3DModule1 = value;
                GameObject char3d = onUpdateRImgByT(2, value, "CharacterStage");
                if(char3d != null)
                {
                    _ui3DModle1 = char3d.GetComponent<CharacterStage>();
                    ModleList.Insert(0,_ui3DModle1);
                }
            }
        }

        private string _Name1
        {
            set { onUpdateTxt(4, value); }
        }

        /// <summary>
        /// Sets the rebirth icon from the value and hides slot 6 when the value is 0, so a player
        /// with no rebirth shows no icon.
        /// </summary>
        private int _reborn1
        {
            set {
                this.onUpdateImg(6,UIFeatureCommon.GetReBornIcon(value));
                if(value == 0)
                {
                    this.onUpdateState(6, UIStateType.Hide);
                }
            }
        }
        
        private string _Imgavter2
        {
            set {onUpdateImg(8, value);}
        }

        private Character _char3DModule2;
        private CharacterStage _ui3DModle2;
        /// <summary>
        /// Works like char3DModule1 for second place: it renders through slot 8, moves the model to
        /// (0, 7, 0) and inserts it at ModleList index 1.
        /// </summary>
        private Character char3DModule2
        {
            set 
            { 
                _char3DModule2 = value;
                GameObject char3d = onUpdateRImgByT(8, value, "CharacterStage");
                if(char3d != null)
                {
                    _ui3DModle2 = char3d.GetComponent<CharacterStage>();
                    _ui3DModle2.SetPosition(new Vector3(0,7,0));
                    ModleList.Insert(1,_ui3DModle2);
                }
            }
        }

        private string _Name2
        {
            set { onUpdateTxt(10, value); }
        }
        private int _reborn2
        {
            set {
                this.onUpdateImg(12,UIFeatureCommon.GetReBornIcon(value));
                if(value == 0)
                {
                    this.onUpdateState(12, UIStateType.Hide);
                }
            }
        }

        private string _Imgavter3
        {
            set {onUpdateImg(14, value);}
        }

        private Character _char3DModule3;
        private CharacterStage _ui3DModle3;
        /// <summary>
        /// Third place: renders through slot 14, moves the model to (0, -5, 0) and inserts it at
        /// ModleList index 2.
        /// </summary>
        private Character char3DModule3
        {
            set 
            { 
                _char3DModule3 = value;
                GameObject char3d = onUpdateRImgByT(14, value, "CharacterStage");
                if(char3d != null)
                {
                    _ui3DModle3 = char3d.GetComponent<CharacterStage>();
                    _ui3DModle3.SetPosition(new Vector3(0,-5,0));
                    ModleList.Insert(2,_ui3DModle3);
                }
            }
        }

        private string _Name3
        {
            set { onUpdateTxt(16, value); }
        }
        private int _reborn3
        {
            set {
                this.onUpdateImg(18,UIFeatureCommon.GetReBornIcon(value));
                if(value == 0)
                {
                    this.onUpdateState(18, UIStateType.Hide);
                }
            }
        }

        /// <summary>
        /// Each score setter writes the same caption, message 4281, next to the number. Place one
        /// uses slots 3 and 5, place two uses 9 and 11, and place three uses 15 and 17.
        /// </summary>
        private int _Score1
        {
            set 
            { 
                onUpdateTxt(3, DataParserHelper.getMessage(4281));
                onUpdateTxt(5, value.ToString()); 
            }
        }

        private int _Score2
        {
            set 
            { 
                onUpdateTxt(9, DataParserHelper.getMessage(4281));
                onUpdateTxt(11, value.ToString()); 
            }
        }

        private int _Score3
        {
            set 
            { 
                onUpdateTxt(15, DataParserHelper.getMessage(4281));
                onUpdateTxt(17, value.ToString()); 
            }
        }

        /// <summary>
        /// Character ids of the podium entries. InitLadder resets them to 0 and sets one only when
        /// it finds an entry with that order, and a 0 makes the matching ShowAvter method do
        /// nothing.
        /// </summary>
        private int lb_ladder_info_firstCharaId = 0;
        private int lb_ladder_info_secondCharaId = 0;
        private int lb_ladder_info_thirdCharaId = 0;

       

        /// <summary>
        /// Hides podium slots 1, 7 and 13 until InitLadder finds entries for them. It then sends
        /// the arena match request, the top-leaderboard request with arguments 3, 0 and 100, and
        /// the own-leaderboard request with 3.
        /// </summary>
        public override void OnStart(object info)
        {
            base.OnStart(info);
            onUpdateState(1, UIStateType.Hide);
            onUpdateState(7, UIStateType.Hide);
            onUpdateState(13, UIStateType.Hide);
            Protocol_utility.ArenaGetMatch();
            Protocol_utility.GetTopLeaderBoard(3, 0, 100);
            Protocol_utility.GetMyLeaderBoard(3);
            onUpdateTxt(20, DataParserHelper.getMessage(4271));
        }

        /// <summary>
        /// Fills the podium and the list from dict_lb_ladder_info by each entry's order field, not
        /// by dictionary position. The loop runs once per entry: passes 0 to 2 look for orders 1 to
        /// 3 and fill the podium, and each later pass i looks for order i + 1 and adds it to the
        /// list. For example, with five entries, orders 1 to 3 fill the podium and orders 4 and 5
        /// go to the list in ascending order. A missing order leaves its podium slot hidden or its
        /// list row out.
        /// </summary>
        public void InitLadder()
        {
            List<lb_ladder_info> list = new List<lb_ladder_info>();
            lb_ladder_info_firstCharaId = 0;
            lb_ladder_info_secondCharaId = 0;
            lb_ladder_info_thirdCharaId = 0;

            // Hides the podium again so that a place whose order is absent from the current data
            // does not keep showing an older entry.
            onUpdateState(1, UIStateType.Hide);
            onUpdateState(7, UIStateType.Hide);
            onUpdateState(13, UIStateType.Hide);
            
            for(int i = 0; i < DataStorage.Instance.dict_lb_ladder_info.Count; i ++)
            {
                if(i == 0)
                {
                    // The first entry in enumeration order whose order is 1 wins, and break ends
                    // the scan. The same holds for places two and three.
                    foreach (var item in DataStorage.Instance.dict_lb_ladder_info.Values)
                    {
                        if(item.order == 1)
                        {
                            // Ends and removes the old first-place model before char3DModule1
                            // inserts the new one at index 0, which keeps a single model per place
                            // index.
                            if(ModleList.Count > 0 && ModleList[0] != null)
                            {
                                ModleList[0].OnEnd();
                                ModleList.Remove(ModleList[0]);
                            }
                            // When the entry is the local player, the existing player object is
                            // shown. Any other id gets a new player from CharacterManager, kept in
                            // man1 so OnEnd can recycle it, and the local player is never put
                            // there.
                            if(item.character_id != PlayerManager.Instance.PlayerUID)
                            {
                                man1 = CharacterManager.CreatePlayer(item.character_id);
                                char3DModule1 = man1;
                            }else{
                                char3DModule1 = PlayerManager.Instance.player;
                            }
                            _Score1 = item.ladder_score;
                            _Name1 = item.name;
                            _reborn1 = item.reborn;
                            lb_ladder_info_firstCharaId = item.character_id;
                            onUpdateState(1, UIStateType.Show);
                            break;
                        }
                    }
                }else if(i == 1)
                {
                    foreach (var item in DataStorage.Instance.dict_lb_ladder_info.Values)
                    {
                        if(item.order == 2)
                        {
                            if(ModleList.Count > 1 && ModleList[1] != null)
                            {
                                ModleList[1].OnEnd();
                                ModleList.Remove(ModleList[1]);
                            }
                            if(item.character_id != PlayerManager.Instance.PlayerUID)
                            {
                                man2 = CharacterManager.CreatePlayer(item.character_id);
                                char3DModule2 = man2;
                            }else{
                                char3DModule2 = PlayerManager.Instance.player;
                            }
                            _Score2 = item.ladder_score;
                            _Name2 = item.name;
                            _reborn2 = item.reborn;
                            lb_ladder_info_secondCharaId = item.character_id;
                            onUpdateState(7, UIStateType.Show);
                            break;
                        }
                    }
                }else if(i == 2)
                {
                    foreach (var item in DataStorage.Instance.dict_lb_ladder_info.Values)
                    {
                        if(item.order == 3)
                        {
                            if(ModleList.Count > 2 && ModleList[2] != null)
                            {
                                ModleList[2].OnEnd();
                                ModleList.Remove(ModleList[2]);
                            }
                            if(item.character_id != PlayerManager.Instance.PlayerUID)
                            {
                                man3 = CharacterManager.CreatePlayer(item.character_id);
                                char3DModule3 = man3;
                            }else{
                                char3DModule3 = PlayerManager.Instance.player;
                            }
                            _Score3 = item.ladder_score;
                            _Name3 = item.name;
                            _reborn3 = item.reborn;
                            lb_ladder_info_thirdCharaId = item.character_id;
                            onUpdateState(13, UIStateType.Show);
                            break;
                        }
                    }
                }
                else
                {
                   // Places after third: the first entry with order i + 1 is added to the list,
                   // and break skips any further entries with the same order.
                   foreach (var item in DataStorage.Instance.dict_lb_ladder_info.Values)
                    {
                        if(item.order == (i + 1))
                        {
                            list.Add(item);
                            break;
                        }
                    } 
                }
            }
            var sort_list = (from i in list orderby i.order ascending select i ).ToList();
            onUpdateLst(19, sort_list);
        }

        /// <summary>
        /// Builds the local player's row from my_character_info and my_character_challenge_info and
        /// binds it to sub-item 21. The row is shown only when the ladder dictionary holds at least
        /// one entry. Without challenge info the row uses ladder level 1, score 0 and 0 wins. The
        /// row's id is 0, while character_id holds the real character id.
        /// </summary>
        public void InitMyRank()
        {
            if(DataStorage.Instance.dict_lb_ladder_info.Count > 0)
            {
                lb_ladder_info lb = new lb_ladder_info();
                lb.avatar_url = DataStorage.Instance.my_character_info.avatar;
                lb.battle_power = DataStorage.Instance.my_character_info.battle_power;
                lb.career = DataStorage.Instance.my_character_info.career;
                lb.character_id = DataStorage.Instance.my_character_info.id;
                lb.id = 0;
                lb.is_vip = DataStorage.Instance.my_character_info.is_vip;
                if(DataStorage.Instance.my_character_challenge_info != null)
                {
                    lb.ladder_level = DataStorage.Instance.my_character_challenge_info.ladder_level;
                    lb.ladder_score = DataStorage.Instance.my_character_challenge_info.ladder_score;
                    lb.win_count = DataStorage.Instance.my_character_challenge_info.win_counts;
                }else{
                    lb.ladder_level = 1;
                    lb.ladder_score = 0;
                    lb.win_count = 0;
                }
                
                lb.level = DataStorage.Instance.my_character_info.level;
                lb.name = DataStorage.Instance.my_character_info.name;
                lb.reborn = DataStorage.Instance.my_character_info.reborn;

                onUpdateSonItem(21, lb);
                onUpdateState(21, UIStateType.Show);
            }else{
                onUpdateState(21, UIStateType.Hide);
            }
            
        }
        /// <summary>
        /// Players created by InitLadder for places one to three. They are assigned only when the
        /// place belongs to someone other than the local player.
        /// </summary>
        private Player man1;
        private Player man2;
        private Player man3;
        public void PlayAnim3DModel1()
        {
            PlayAnimation(0);
            
        }

        public void PlayAnim3DModel2()
        {
           PlayAnimation(1);
            
        }
       
        
        public void PlayAnim3DModel3()
        {
            PlayAnimation(2);
        }

        private List<CharacterStage> ModleList = new List<CharacterStage>();
        /// <summary>
        /// Triggers the animation of the model at place index idx (0 to 2) and skips a null entry.
        /// </summary>
        private void PlayAnimation(int idx)
        {
            if(ModleList[idx] != null)
            {
                ModleList[idx].TriggerAnimation();
            }
        }

        /// <summary>
        /// Id set by ShowAvter1 to 3 and read by ShowAvter. A value of 0 means no detail view is
        /// pending.
        /// </summary>
        private int ShowAvterId = 0;
        
        public void ShowAvter1()
        {
            if(lb_ladder_info_firstCharaId != 0)
            {
                ShowAvterId = lb_ladder_info_firstCharaId;
                Protocol_character.GetCharacterDetail(lb_ladder_info_firstCharaId);
            }
        }
        
        public void ShowAvter2()
        {
            if(lb_ladder_info_secondCharaId != 0)
            {
                ShowAvterId = lb_ladder_info_secondCharaId;
                Protocol_character.GetCharacterDetail(lb_ladder_info_secondCharaId);
            }
        }
        
        public void ShowAvter3()
        {
            if(lb_ladder_info_thirdCharaId != 0)
            {
                ShowAvterId = lb_ladder_info_thirdCharaId;
                Protocol_character.GetCharacterDetail(lb_ladder_info_thirdCharaId);
            }
        }

        /// <summary>
        /// Writes the recorded id to TD.val under "CharaInfo_CurCheck" for the social info panel,
        /// then clears it. A second call without a new ShowAvter1 to 3 therefore does nothing.
        /// </summary>
        public void ShowAvter()
        {
            if(ShowAvterId != 0)
            {
                
                TD.val["CharaInfo_CurCheck"] = ShowAvterId;
                ShowAvterId = 0;
                UIHub.instance.LoadUI(UIPanelType.CharaInfoSocial);
            }
        }

        /// <summary>
        /// After the base teardown, recycles only the players this binder created. The local player
        /// object is never held in these fields and is left alone.
        /// </summary>
        public override void OnEnd()
        {
            base.OnEnd();
            if(man1 != null)
            {
                man1.Recycle();
            }
            if(man2 != null)
            {
                man2.Recycle();
            }
            if(man3 != null)
            {
                man3.Recycle();
            }
        }
    }
}
