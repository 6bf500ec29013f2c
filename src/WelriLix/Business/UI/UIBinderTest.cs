/*
 * A test binder that fills a UI panel with fixed sample data when it starts. It writes to widgets
 * through the base class's onUpdate* calls, each aimed at an integer slot. The write-only
 * properties tie a slot to a name, so assigning `_name` or `list` sends the value straight to its
 * widget. `_process` is the one value kept as state: `_processCur` holds it, and each write
 * redraws slot 5 against `_processMax`. `OnTestButton` and `RefreshFoldLst` act on that state and
 * on list slot 12 after start. The bubble and cutscene completion methods only log.
 */
using WelriLix.Module.Bubble;
using WelriLix.Module.Cutscene;
using WelriLix.Module.UI;
using WelriLix.Util;
using GameSystem.ItemSystem;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace WelriLix.Business.UI
{
    public class UIBinderTest : UIBinder, IBubbleTrigger, ICutscneTrigger
    {
        #region Field
        /// <summary>
        /// Fixed upper bound sent with every `_process` write, so a value of 90 shows as 90 of 100.
        /// </summary>
        private readonly float _processMax = 100;
        /// <summary>
        /// Read and written only through `_process`; it starts at 0, so the first `OnTestButton`
        /// call makes it -10.
        /// </summary>
        private float _processCur = 0;

        #endregion

        #region Override

        /// <summary>
        /// Passes the panel type and instance id straight to `UIBinder`; this binder needs no setup
        /// of its own.
        /// </summary>
        public UIBinderTest(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {

        }

        //============================ method =============================
        private string _icon { set { onUpdateImg(3, value); } }
        /// <summary>
        /// Assigning sends the text to slot 1, and `_desc` below sends its text to slot 2; neither
        /// keeps a copy.
        /// </summary>
        private string _name { set { onUpdateTxt(1, value); } }
        private string _desc { set { onUpdateTxt(2, value); } }

        /// <summary>
        /// Assigning an int list sends it to list slot 4; `OnStart` uses this setter with the
        /// values 1 to 6.
        /// </summary>
        private List<int> list { set { onUpdateLst(4, value); } }
        //============================ method =============================

        private float _process
        {
            // The getter is what lets `_process -= 10` read the current value before writing.
            get { return _processCur; }

            set
            {
                // The value is stored before the widget is updated, so the next read sees what the
                // bar shows.
                _processCur = value;
                onUpdateProgress(5, value, _processMax);
            }
        }

        /// <summary>
        /// Runs the base start first, then pushes sample data to slots 1 to 12 using the same slot
        /// numbers as the property setters.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();
            // This goes around `_process`, so `_processCur` stays 0 while the bar shows 0.3 of
            // 0.5.
            onUpdateProgress(5, 0.3f, 0.5f);

            // The image in slot 3 and the text in slot 1 get tints; the same RGB is logged below.
            onUpdateColor(3, new Color(0.3529412f, 0.6392157f, 0.7372549f));
            onUpdateColor(1, UIFeatureCommon.GetQualityColor(ItemQualityType.Blue));

            // Logs Color's default string form and then the `RGBToHexColor` result, so the two can
            // be compared side by side.
            Debug.Log(" ====== devtester ===> to hex color: " + new Color(0.3529412f, 0.6392157f, 0.7372549f).ToString());
            Debug.Log(" ====== devtester ===> to hex color: " + UIFeatureCommon.RGBToHexColor(new Color(0.3529412f, 0.6392157f, 0.7372549f)));

            // Goes through the `list` setter to slot 4.
            list = new List<int>() { 1, 2, 3, 4, 5, 6};

            onUpdateSlider(6, 0.8f);

            // Slots 8 and 9 get four and two null entries, so only the list lengths carry data.
            onUpdateLst(8, new List<Item>() { null, null, null, null });
            onUpdateLst(9, new List<Item>() { null, null });

           



            Debug.Log(" ====== devtester ===> " + UIFeatureCommon.GetAmountStyle(146560065));

            object[] wangs = new object[] { 1, 2, 3 };

            Dictionary<string, object> kw_params = new Dictionary<string, object>();

            List<TestItem> workModelPartList_01 = new List<TestItem>()
            {
                new TestItem() { name = "asda", id = 4},
                new TestItem() { name = "asd", id = 1 },
                new TestItem() { name = "dsa", id = 3},
                new TestItem() { name = "qe", id = 5 },
                new TestItem() { name = "rew", id = 10  },
            };

            // Sorting by id descending makes the loop below log 10, 5, 4, 3, 1.
            workModelPartList_01 = workModelPartList_01.OrderByDescending(i => i.id).ToList();
            workModelPartList_01.ForEach(i =>
            {

                Debug.Log("====== devtester ===> " + i.id);
            });







            // 动态列表
            int lst_id = 10;
            List<TestItem> item = new List<TestItem>()
            {
                new TestItem() { name = "asda", id = 4},
                new TestItem() { name = "asda", id = 4},
            };

            // List slot 10 gets two identical items.
            onUpdateLst(lst_id, item);

            int lst_id_4 = 11;
            List<TestItem> item_4 = new List<TestItem>()
            {
                new TestItem() { name = "asda", id = 4},
                new TestItem() { name = "asda", id = 4},
                new TestItem() { name = "asda", id = 4},
                new TestItem() { name = "asda", id = 4},
                new TestItem() { name = "asda", id = 4},
                new TestItem() { name = "asda", id = 4},
                new TestItem() { name = "asda", id = 4},
                new TestItem() { name = "asda", id = 4},
            };

            // List slot 11 gets eight identical items.
            onUpdateLst(lst_id_4, item_4);

            // Runs after slot 11 has its eight items, so the focus call acts on a filled list.
            onUpdateLstFocus(11, 10);

            int lst_id_truecur = 12;
            List<TestItem> item_truecur = new List<TestItem>()
            {
                new TestItem() { name = "asda", id = 4},
                new TestItem() { name = "asda", id = 4},
                new TestItem() { name = "asda", id = 4},
                new TestItem() { name = "asda", id = 4},
                new TestItem() { name = "asda", id = 4},
                new TestItem() { name = "asda", id = 4},
                new TestItem() { name = "asda", id = 4},
                new TestItem() { name = "asda", id = 4},
            };

            // Slot 12 gets the same eight items that `RefreshFoldLst` sends again later.
            onUpdateLst(lst_id_truecur, item_truecur);





            Dictionary<string, int>  asd = new Dictionary<string, int>() { { "aaaa", 2 } };
            asd.Remov("dsadsa");

        }

        /// <summary>
        /// 动态列表折叠操作测试
        /// </summary>
        public void RefreshFoldLst()
        {
            // Builds a new eight-item list each call and sends it to slot 12, so the panel redraws
            // that list from scratch.
            int lst_id_truecur = 12;
            List<TestItem> item_truecur = new List<TestItem>()
            {
                new TestItem() { name = "asda", id = 4},
                new TestItem() { name = "asda", id = 4},
                new TestItem() { name = "asda", id = 4},
                new TestItem() { name = "asda", id = 4},
                new TestItem() { name = "asda", id = 4},
                new TestItem() { name = "asda", id = 4},
                new TestItem() { name = "asda", id = 4},
                new TestItem() { name = "asda", id = 4},
            };

            onUpdateLst(lst_id_truecur, item_truecur);
        }

        /// <summary>
        /// Lowers progress by 10 through `_process`, which redraws the bar; from the start value 0,
        /// calls give -10, -20 and so on.
        /// </summary>
        public void OnTestButton()
        {
            _process -= 10;
        }

        public void Module_Bubble_Complete(bool hasSpeak)
        {
            // Logged at error level so it stands out in the console.
            Debug.LogError("Module_Bubble_Complete: " + hasSpeak);
        }

        public void Module_Cutscene_Complete()
        {
            Debug.LogError("Module_Cutscene_Complete");
        }

        /// <summary>
        /// Only logs both indices as warnings and changes no order.
        /// </summary>
        private void SwapActorsSequence(int idxA, int idxB)
        {
            Debug.LogWarning(" ====== ElradorUI-UN ===> SwapActorsSequence 0: " + idxA);
            Debug.LogWarning(" ====== ElradorUI-UN ===> SwapActorsSequence 1: " + idxB);

        }

        #endregion
    }

    /// <summary>
    /// Plain sample row: `name` and `id` are public fields, and `OnStart` sorts by `id`.
    /// </summary>
    public class TestItem
    {
        public string name;
        public int id;
    }
}
