/*
 * Reads chapter and story configuration from PrototypeStorage and the player's story records from
 * DataStorage to answer chapter questions for the story UI. RedirectOrignalIdx feeds each unlocked
 * chapter to CheckClientCompleteStory and CountChapterStoryComplete_Server and compares the two
 * counts to pick a chapter position that has stories the player has no record for.
 * HasChapterComplete compares the same record list against MaxChapterStorys, and HasChapterAward
 * looks at the separate chapter record list. All methods are static and keep no state of their
 * own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using WelriLix.Util;

namespace WelriLix.Business.UI {
	/// <summary>
	/// Functionality manager of Story UI
	/// </summary>
    public static class UIFeatureMap_Story {

        /// <summary>
        /// Returns an image path corresponding to a chapter.
        /// </summary>
        public static string GetChapterImgName(int idx) {
            // Only positions 0 and 1 have an image name. Positions 2 to 4, and any other index,
            // return the empty string.
            string implName = string.Empty;
            switch (idx) {
                case 0:
                    implName = "UI_Notes_TitleBar_SGXS";
                    break;
                case 1:
                    implName = "UI_Notes_TitleBar_CSZDSQ";
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    break;
            }
            return implName;
        }

        /// <summary>
        /// It is used to redirect to the last chapter and the story under the chapter has neweset storyline.
        /// </summary>
        public static int RedirectOrignalIdx() {
            Dictionary<int, Pair<bool, int>> pairModule = new Dictionary<int, Pair<bool, int>>();
            List<Pair<int, int>> sortedPairModule = new List<Pair<int, int>>();
            List<story_chapter_config> chapterConfig = new List<story_chapter_config>();
            // Sorting by id makes list position the chapter order. The lines below index positions
            // 0 to 4, so fewer than five configured chapters throws.
            chapterConfig = PrototypeStorage.Instance.dict_story_chapter_config
                .Select(i => i.Value)
                .OrderBy(i => i.id)
                .ToList();
            bool unlocked0 = DataGetHelper.CheckConditionString(chapterConfig[0].condition);
            bool unlocked1 = DataGetHelper.CheckConditionString(chapterConfig[1].condition);
            bool unlocked2 = DataGetHelper.CheckConditionString(chapterConfig[2].condition);
            bool unlocked3 = DataGetHelper.CheckConditionString(chapterConfig[3].condition);
            bool unlocked4 = DataGetHelper.CheckConditionString(chapterConfig[4].condition);
            // Keys are list positions, not chapter ids. Each value pairs the unlock result with
            // the chapter id.
            pairModule[0] = new Pair<bool, int>(unlocked0, chapterConfig[0].id);
            pairModule[1] = new Pair<bool, int>(unlocked1, chapterConfig[1].id);
            pairModule[2] = new Pair<bool, int>(unlocked2, chapterConfig[2].id);
            pairModule[3] = new Pair<bool, int>(unlocked3, chapterConfig[3].id);
            pairModule[4] = new Pair<bool, int>(unlocked4, chapterConfig[4].id);
            // Locked chapters drop out, which leaves (position, chapter id) pairs for the unlocked
            // ones.
            sortedPairModule = pairModule
                            .Where(i => i.Value.first)
                            .Select(i => new Pair<int, int>(i.Key, i.Value.second))
                            .ToList();

            List<int> chapterHasNew = new List<int>();
            sortedPairModule.ForEach(i => {
                int client_count = CheckClientCompleteStory(i.second).Count;
                int server_count = CountChapterStoryComplete_Server(i.second);
                // A chapter counts as having new stories when more of its stories pass their
                // conditions than the player has records for, for example 4 passing stories
                // against 2 records.
                if(client_count > server_count) {
                    chapterHasNew.Add(i.first);
                }
            });
            // Sorting makes the lowest position win. If positions 1 and 3 both have new stories, 1
            // is returned, and when none have any, position 0 is returned.
            chapterHasNew = chapterHasNew.OrderBy(i => i).ToList();
            if (chapterHasNew.Any()) {
                return chapterHasNew[0];
            } else {
                return 0;
            }
        }

        /// <summary>
        /// Returns the ids of the stories configured under chapter cid whose condition string
        /// currently passes. The list is empty when none pass.
        /// </summary>
        public static List<int> CheckClientCompleteStory(int cid) {
            List<KeyValuePair<int, story_config>> storyConfig = PrototypeStorage.Instance.dict_story_config
                .Where(i => i.Value.chapter == cid)
                .ToList();
            List<int> tmpStorys = storyConfig 
                .Where(i => DataGetHelper.CheckConditionString(i.Value.condition))
                .Select(i => i.Value.id)
                .ToList();
            return tmpStorys;
        }

        /// <summary>
        /// ask for what how many story has complete?
        /// </summary>
        public static int CountChapterStoryComplete_Server(int cid) {
            // Counts every record with this chapter id, whichever story it belongs to.
            List<story_info> storyInfo = DataStorage.Instance.my_story_info_arr
                .Where(i => i.chapter_id == cid)
                .ToList();
            return storyInfo.Count;
        }

        /// <summary>
        /// How many story in this chapter?
        /// </summary>
        public static int MaxChapterStorys(int cid) {
            return PrototypeStorage.Instance.dict_story_config.Where(i => i.Value.chapter == cid)
                .Count();
        }

        /// <summary>
        /// has this chapter complete completely?
        /// </summary>
        public static bool HasChapterComplete(int cid) {
            int maxStorysInChapter = MaxChapterStorys(cid);
            // A chapter with no configured stories never counts as complete. Otherwise the record
            // count must equal the configured count exactly, so extra records also give false.
            if (maxStorysInChapter > 0) {
                int maxStory = DataStorage.Instance.my_story_info_arr
                   .Where(i => i.chapter_id == cid)
                   .Count();
                return maxStory == maxStorysInChapter;
            } else {
                return false;
            }
            
        }

        /// <summary>
        /// has this chapter been award?
        /// </summary>
        public static bool HasChapterAward(int cid) {
            int dest = DataStorage.Instance.my_story_chapter_info_arr
                .FindIndex(i => i.chapter_id == cid);
            // Any chapter record for this id means the award exists. FindIndex gives -1 when no
            // record matches.
            return dest == -1 ? false : true;
        }
    }
}
