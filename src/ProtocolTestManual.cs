/*
 * Draws a developer panel of immediate-mode GUI buttons. Each click fires one or more calls into
 * the game's protocol, GM and data-parser helpers, or logs values read from DataStorage, so
 * requests and parsing can be tried by hand without the game's own screens. OnGUI opens one scroll
 * view and calls each show_*_module method whose bool flag, or all_module, is set. Every such
 * method lays its buttons out in a single column by post-incrementing the shared button_line
 * counter, so a row's height on screen depends on which modules were drawn before it. Responses
 * are not handled here: button bodies send requests or write to the Unity console, and later
 * buttons read whatever the called code has stored in DataStorage and DataManager.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using WelriLix.Business.UI;

/// <summary>
/// Unity only calls OnGUI while this component sits on an active GameObject. The class has no Start
/// or Update, so nothing is sent until a button is clicked.
/// </summary>
public class ProtocolTestManual : MonoBehaviour  
{
    /// <summary>
    /// Row counter shared by every module method. OnGUI sets it to zero, and each button uses the
    /// current value for its top edge (row times 20 px) and then increments it, so the first drawn
    /// button sits at y 0, the second at 20, and so on. It is public, so the Inspector shows the
    /// row count reached in the last pass.
    /// </summary>
    public int button_line;
#region Module Control
    /// <summary>
    /// Per-module switches read by OnGUI, and only utility starts enabled. These fields are private
    /// and not marked for serialization, so the Inspector does not show them; changing which
    /// modules appear means editing these initializers.
    /// </summary>
    private bool login_module = false;
    private bool parse_module = false;
    private bool item_module = false;
    private bool battle_module = false;
    private bool character_module = false;
    private bool shop_module = false;
    private bool pet_module = false;
    private bool utility_module = true;

    private bool guild_base_module = false;
    private bool guild_advance_module = false;
    /// <summary>
    /// When true, every module is drawn whatever its own flag says, in the order fixed in OnGUI.
    /// </summary>
    private bool all_module = false;
    /// <summary>
    /// Holds the offset that GUI.BeginScrollView returns each pass. Feeding it back in on the next
    /// pass is what keeps the view where the user scrolled.
    /// </summary>
    public Vector2 scrollPosition = Vector2.zero;
#endregion
    /// <summary>
    /// Unity can call this several times per frame, once for each layout, repaint or input event.
    /// Resetting button_line first makes every pass compute the same rectangles, so a click lands
    /// on the button that was drawn there.
    /// </summary>
    void OnGUI()
    {
        // Draws the modules switched on above, one row per button from the top.
        button_line = 0;
        // The viewport is 500 by 400 px at (10, 400) on screen, while the content area is 500 by
        // 4000 px. That fits 200 rows of 20 px; rows drawn below that cannot be scrolled into
        // view, so the total from all enabled modules has to stay within it.
        scrollPosition = GUI.BeginScrollView(new Rect(10, 400, 500, 400), scrollPosition, new Rect(0, 0, 500, 4000));
        // The order of these checks sets the vertical order on screen: parse first, then login and
        // the rest. Each module continues from the row where the previous one stopped.
        if (parse_module || all_module) show_parse_module();
        if (login_module || all_module) show_login_module();
        if (item_module || all_module) show_item_module();
        if (battle_module || all_module) show_battle_module();
        if (character_module || all_module) show_character_module();
        if (shop_module || all_module) show_shop_module();
        if (pet_module || all_module) show_pet_module();
        if (utility_module || all_module) show_utility_module();
        if (guild_base_module || all_module) show_guild_base_module();
        if (guild_advance_module || all_module) show_guild_advance_module();
        // Must pair with the BeginScrollView above in the same pass, or IMGUI's clip and group
        // stack is left unbalanced.
        GUI.EndScrollView();
    }

    /// <summary>
    /// Exercises DataParserHelper and EnumConditionHelper locally, with no request sent. Buttons
    /// compute values from hard-coded strings or random conditions, and most write them to the
    /// console.
    /// </summary>
    public void show_parse_module()
    {
        // Row height, also used as button height, so neighbouring rows touch without gaps.
        var y = 20;

        // Left edge of this module's column. With the 200 px width used here, buttons end at 400
        // px, inside the 500 px view.
        var line1_x = 200;

        // Runs three passes, one per mode. Each pass builds its own freshly randomized condition
        // list, converts it to text and logs the descriptions, so the console shows how
        // getAllConditionsDesctription renders under modes 1, 2 and 3.
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 200, y), "Show Condition Description "))
        {
            Debug.Log("=======Show Condition Description START======");
            // mode_arg takes 1, 2 and 3 inclusive, and each value becomes the header of its own
            // log block.
            for (int mode_arg = 1; mode_arg <= 3; ++mode_arg)
            {
                var desc = string.Format("====Mode {0}====\n\n", mode_arg);

                var list = new List<condition>();
                // Operator table that the random-operator loops index into.
                var condition_type_list = new string[] { "!=", ">=", "<=", "=", ">", "<" };
                // Ids 1 to 6 get a random operator and a random value. Integer Random.Range
                // excludes its max, so the index is drawn from 0 to 4 and the value from 1 to 9.
                for (int condition_arg1 = 1; condition_arg1 <= 6; condition_arg1++)
                {
                    var condtion = new condition();
                    var condition_type_index = UnityEngine.Random.Range(0, 5);

                    condtion.compare = condition_type_list[condition_type_index];
                    condtion.id = condition_arg1;
                    condtion.value = UnityEngine.Random.Range(1, 10); 

                    list.Add(condtion);
                }
                // Ids 101 to 113 all use >= with a value from 1 to 9, except 103 and 104, which
                // are overwritten below.
                for (int condition_arg1 = 101; condition_arg1 <= 113; condition_arg1++)
                {
                    var condtion = new condition();
                    condtion.compare = ">=";
                    condtion.id = condition_arg1;
                    condtion.value = UnityEngine.Random.Range(1, 10);
                    if (condition_arg1 == 103)
                    {
                        // 103 is redrawn as 1 or 2, since the upper bound 3 is excluded.
                        condtion.value = UnityEngine.Random.Range(1, 3);
                    }
                    if (condition_arg1 == 104)
                    {
                        // 104 combines two draws, a hundreds digit of 1 or 2 and a units digit
                        // from 1 to 4, giving 101 to 104 or 201 to 204. For example, draws of 2
                        // and 3 give 203.
                        condtion.value = UnityEngine.Random.Range(1, 3) * 100 + UnityEngine.Random.Range(1, 5);
                    }
                    list.Add(condtion);
                }
                // This range, 1001 to 1023 and 1111 to 1113 differ only in their ids. Each entry
                // is >= with a value from 1 to 9.
                for (int condition_arg1 = 301; condition_arg1 <= 314; condition_arg1++)
                {
                    var condtion = new condition();
                    condtion.compare = ">=";
                    condtion.id = condition_arg1;
                    condtion.value = UnityEngine.Random.Range(1, 10);
                    list.Add(condtion);
                }
                for (int condition_arg1 = 1001; condition_arg1 <= 1023; condition_arg1++)
                {
                    var condtion = new condition();
                    condtion.compare = ">=";
                    condtion.id = condition_arg1;
                    condtion.value = UnityEngine.Random.Range(1, 10);
                    list.Add(condtion);
                }
                for (int condition_arg1 = 1111; condition_arg1 <= 1113; condition_arg1++)
                {
                    var condtion = new condition();
                    condtion.compare = ">=";
                    condtion.id = condition_arg1;
                    condtion.value = UnityEngine.Random.Range(1, 10);
                    list.Add(condtion);
                }
                // Ids 2001 to 2011 use random operators like ids 1 to 6. The next loop walks the
                // same range again, so each of these ids appears twice in the list, each time with
                // its own operator and value.
                for (int condition_arg1 = 2001; condition_arg1 <= 2011; condition_arg1++)
                {
                    var condtion = new condition();
                    var condition_type_index = UnityEngine.Random.Range(0, 5);

                    condtion.compare = condition_type_list[condition_type_index];
                    condtion.id = condition_arg1;
                    condtion.value = UnityEngine.Random.Range(1, 10);
                    list.Add(condtion);
                }
                for (int condition_arg1 = 2001; condition_arg1 <= 2011; condition_arg1++)
                {
                    var condtion = new condition();
                    var condition_type_index = UnityEngine.Random.Range(0, 5);

                    condtion.compare = condition_type_list[condition_type_index];
                    condtion.id = condition_arg1;
                    condtion.value = UnityEngine.Random.Range(1, 10);
                    list.Add(condtion);
                }

                // Serializes the list into condition text. The appends below add hand-written
                // six-digit ids in the same (id>=value)& form, so their descriptions are printed
                // along with the generated ones.
                var conditions = DataParserHelper.getStringFromCondition(list);

                conditions += "(111101>=1)&";
                conditions += "(111220>=1)&";
                conditions += "(121302>=1)&";
                conditions += "(200410>=3)&";
                conditions += "(390001>=4)&";
                conditions += "(411016>=5)&";

                // Each returned description becomes one line under the mode header, and the whole
                // block goes out as a single console entry per mode.
                var description_list = DataParserHelper.getAllConditionsDesctription(conditions, mode_arg);
                foreach(var description in description_list)
                {
                    desc += description + "\n";
                }

                
                Debug.Log(desc);
            }
            // Marks the end of all three mode blocks, so the output of one click can be told apart
            // from the next in the console.
            Debug.Log("=======Show Condition Description END======");
        }

        // Logs EnumConditionHelper.getValueFromEnum for one fixed id. The buttons below repeat
        // this for other ids, each with its label and log prefix written out by hand.
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 200, y), "getValueFromEnum 1 "))
        {
            string desc = "getValueFromEnum 1 = ";

            var value = EnumConditionHelper.getValueFromEnum(1);
            Debug.Log(desc + value.ToString());
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 200, y), "getValueFromEnum 2 "))
        {
            string desc = "getValueFromEnum 2 = ";

            var value = EnumConditionHelper.getValueFromEnum(2);
            Debug.Log(desc + value.ToString());
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 200, y), "getValueFromEnum 102 "))
        {
            string desc = "getValueFromEnum 102= ";

            var value = EnumConditionHelper.getValueFromEnum(102);
            Debug.Log(desc + value.ToString());
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 200, y), "getValueFromEnum 1002 "))
        {
            string desc = "getValueFromEnum 1002 = ";

            var value = EnumConditionHelper.getValueFromEnum(1002);
            Debug.Log(desc + value.ToString());
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 200, y), "getValueFromEnum 1101 "))
        {
            string desc = "getValueFromEnum 1101 = ";

            var value = EnumConditionHelper.getValueFromEnum(1101);
            Debug.Log(desc + value.ToString());
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 200, y), "getBuyCountValueFromEnum 1002 "))
        {
            string desc = "getValueFromEnum 1002 = ";

            var value = EnumConditionHelper.getValueFromEnum(1002);
            Debug.Log(desc + value.ToString());
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 200, y), "getBuyCountValueFromEnum 1022 "))
        {
            string desc = "getValueFromEnum 1022 = ";

            var value = EnumConditionHelper.getValueFromEnum(1022);
            Debug.Log(desc + value.ToString());
        }
        // Calls the parsers on well-formed and malformed inputs. The results are kept only in
        // locals and nothing is logged, so the way to inspect them is a debugger breakpoint in
        // this block.
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 200, y), "DataParserHelper"))
        {
            // The range parser is fed both the parenthesized comma form and the tilde form.
            var result111 = DataParserHelper.getRangeFromString("(1,10.5)");
            var result112 = DataParserHelper.getRangeFromString("18~305");

            // Id*count pairs joined by &, then by a comma, the two separators the next pairs of
            // inputs vary.
            var result121 = DataParserHelper.getIdAndNumsFromString("(200012*1)&(2*10)");
            var result122 = DataParserHelper.getIdAndNumsFromString("(1*50),(310001*1)");
            
            // Entries with no separator between them, and one whose id is the non-numeric word
            // gold, to see how the parser copes.
            var result131 = DataParserHelper.getIdAndNumsFromString("(200012*1)(2*10)");
            var result132 = DataParserHelper.getIdAndNumsFromString("(200012*1),(gold*10)");

            // Well-formed conditions joined by &, using >=, > and <.
            var result211 = DataParserHelper.getConditionsFromString("(200012>=1)&(2>10)&(1>100)");
            var result212 = DataParserHelper.getConditionsFromString("(200012>=1)&(2<10)");


            // Malformed conditions: commas in place of an operator, no separator between groups,
            // and the operator >< with a non-numeric id.
            var result221 = DataParserHelper.getConditionsFromString("(200012,1)(2,10)");
            var result222 = DataParserHelper.getConditionsFromString("(gold><10)");

            // Conditions mixing | with &, using =, != and ==.
            var result231 = DataParserHelper.getConditionsFromString("(200012,1)|(2!=10)");
            var result232 = DataParserHelper.getConditionsFromString("(200012=1)|(2==10)&(exp<=1000)");
        }

        // RollItem_0, RollItem_1 and RollItem_2 feed the same four strings to
        // getIdAndNumsFromRollString and differ only in the second argument, 0, 1 or 2. Each input
        // string is logged just before the id and num pairs it yields, so the console lists them
        // in input order.
        if (GUI.Button(new Rect(200, y * button_line++, 200, y), "RollItem_0"))
        {
            // The inputs combine (id@n), bare (id), (id*n), ranged counts written (id*(a~b))
            // followed by #n, and a trailing bracketed key=value list. Whatever the parser returns
            // is shown as plain id and num pairs.
            var result_list = DataParserHelper.getIdAndNumsFromRollString("(20001@1),(20002@1),(20003@1),[2=0.1]", 0);
            Debug.Log("(20001@1),(20002@1),(20003@1),[2=0.1]");
            foreach(var id_and_num in result_list)
            {
                Debug.Log("ID :" + id_and_num.id + " Num :" + id_and_num.num);
            }

            // Includes a bare (20003) and a second entry for 20003, to show how a repeated id and
            // an entry without @ come out.
            result_list = DataParserHelper.getIdAndNumsFromRollString("(20001@2),(20002@1),(20003),(20003@3)", 0);
            Debug.Log("(20001@2),(20002@1),(20003),(20003@3)");
            foreach (var id_and_num in result_list)
            {
                Debug.Log("ID :" + id_and_num.id + " Num :" + id_and_num.num);
            }

            result_list = DataParserHelper.getIdAndNumsFromRollString("(20003*2),(1*10@2),(2*20@2),(20001*(1~3)#80@1),(20002*(5~8)#160@1),[1=0.2,2=0.5]", 0);
            Debug.Log("(20003*2),(1*10@2),(2*20@2),(20001*(1~3)#80@1),(20002*(5~8)#160@1),[1=0.2,2=0.5]");
            foreach (var id_and_num in result_list)
            {
                Debug.Log("ID :" + id_and_num.id + " Num :" + id_and_num.num);
            }

            // The same non-numeric gold entry used in the DataParserHelper button.
            result_list = DataParserHelper.getIdAndNumsFromRollString("(200012*1),(gold*10)", 0);
            Debug.Log("(200012*1),(gold*10)");
            foreach (var id_and_num in result_list)
            {
                Debug.Log("ID :" + id_and_num.id + " Num :" + id_and_num.num);
            }
        }

        // Same four inputs as RollItem_0, with 1 as the second argument.
        if (GUI.Button(new Rect(200, y * button_line++, 200, y), "RollItem_1"))
        {
            var result_list = DataParserHelper.getIdAndNumsFromRollString("(20001@1),(20002@1),(20003@1),[2=0.1]", 1);
            Debug.Log("(20001@1),(20002@1),(20003@1),[2=0.1]");
            foreach (var id_and_num in result_list)
            {
                Debug.Log("ID :" + id_and_num.id + " Num :" + id_and_num.num);
            }

            result_list = DataParserHelper.getIdAndNumsFromRollString("(20001@2),(20002@1),(20003),(20003@3)", 1);
            Debug.Log("(20001@2),(20002@1),(20003),(20003@3)");
            foreach (var id_and_num in result_list)
            {
                Debug.Log("ID :" + id_and_num.id + " Num :" + id_and_num.num);
            }

            result_list = DataParserHelper.getIdAndNumsFromRollString("(20003*2),(1*10@2),(2*20@2),(20001*(1~3)#80@1),(20002*(5~8)#160@1),[1=0.2,2=0.5]", 1);
            Debug.Log("(20003*2),(1*10@2),(2*20@2),(20001*(1~3)#80@1),(20002*(5~8)#160@1),[1=0.2,2=0.5]");
            foreach (var id_and_num in result_list)
            {
                Debug.Log("ID :" + id_and_num.id + " Num :" + id_and_num.num);
            }

            result_list = DataParserHelper.getIdAndNumsFromRollString("(200012*1),(gold*10)", 1);
            Debug.Log("(200012*1),(gold*10)");
            foreach (var id_and_num in result_list)
            {
                Debug.Log("ID :" + id_and_num.id + " Num :" + id_and_num.num);
            }
        }

        // Same four inputs as RollItem_0, with 2 as the second argument.
        if (GUI.Button(new Rect(200, y * button_line++, 200, y), "RollItem_2"))
        {
            var result_list = DataParserHelper.getIdAndNumsFromRollString("(20001@1),(20002@1),(20003@1),[2=0.1]", 2);
            Debug.Log("(20001@1),(20002@1),(20003@1),[2=0.1]");
            foreach (var id_and_num in result_list)
            {
                Debug.Log("ID :" + id_and_num.id + " Num :" + id_and_num.num);
            }

            result_list = DataParserHelper.getIdAndNumsFromRollString("(20001@2),(20002@1),(20003),(20003@3)", 2);
            Debug.Log("(20001@2),(20002@1),(20003),(20003@3)");
            foreach (var id_and_num in result_list)
            {
                Debug.Log("ID :" + id_and_num.id + " Num :" + id_and_num.num);
            }

            result_list = DataParserHelper.getIdAndNumsFromRollString("(20003*2),(1*10@2),(2*20@2),(20001*(1~3)#80@1),(20002*(5~8)#160@1),[1=0.2,2=0.5]", 2);
            Debug.Log("(20003*2),(1*10@2),(2*20@2),(20001*(1~3)#80@1),(20002*(5~8)#160@1),[1=0.2,2=0.5]");
            foreach (var id_and_num in result_list)
            {
                Debug.Log("ID :" + id_and_num.id + " Num :" + id_and_num.num);
            }

            result_list = DataParserHelper.getIdAndNumsFromRollString("(200012*1),(gold*10)", 2);
            Debug.Log("(200012*1),(gold*10)");
            foreach (var id_and_num in result_list)
            {
                Debug.Log("ID :" + id_and_num.id + " Num :" + id_and_num.num);
            }
        }
    }

    /// <summary>
    /// Sends login and character requests. Every button after LoginAccount passes
    /// DataManager.my_account_token, so they depend on an earlier login having filled it in.
    /// </summary>
    public void show_login_module()
    {
        var y = 20;

        var line1_x = 200;

        if (GUI.Button(new Rect(line1_x, button_line++ * y, 200, y), "login.CreateAccount"))
        {
            // The account name gets a random suffix from 1 to 1999, so repeated clicks usually
            // create new names; a repeated suffix reuses an earlier name. The password and the
            // other two arguments are fixed.
            Protocol_login.CreateAccount("random_account" + UnityEngine.Random.Range(1, 2000).ToString(), "123456", 0, string.Empty);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 200, y), "login.LoginAccount"))
        {
            // Logs in to one fixed account name, not the one the button above just created.
            Protocol_login.LoginAccount("random_account396", "123456");
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 200, y), "login.GetCharacters"))
        {
            Protocol_login.GetCharacters(DataManager.my_account_token);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 200, y), "login.CreateCharacter"))
        {
            // The character name gets a random suffix from 1 to 1999, and the last argument is
            // fixed at 1.
            Protocol_login.CreateCharacter(DataManager.my_account_token, "random_name" + UnityEngine.Random.Range(1, 2000).ToString(), "[avatar]", 1);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 200, y), "login.DeleteCharacter"))
        {
            // Dictionary keys have no guaranteed order, so this acts on whichever cached character
            // id enumeration yields first, and the break limits it to one deletion per click. If
            // the dictionary is empty, nothing is sent.
            foreach (var _character_id in DataStorage.Instance.dict_character_info.Keys)
            {
                Debug.Log("Deleting.. " + _character_id);
                Protocol_login.DeleteCharacter(DataManager.my_account_token, _character_id);
                // The callback is registered right after the delete request call. On success it
                // clears the local character cache and asks for the list again, so
                // dict_character_info is rebuilt from the server's answer; on failure it only
                // logs.
                ProtocolManager.SetHttpCallback(() =>
                {
                    DataStorage.Instance.dict_character_info.Clear();
                    Protocol_login.GetCharacters(DataManager.my_account_token);
                },
                () =>
                {
                    Debug.Log("Delete Failed");
                });
                break;
            }
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 200, y), "login.EnterCharacter"))
        {
            // Enters the first cached character id, one per click, and sends nothing if none are
            // cached. The next button repeats the same body.
            foreach (var _character_id in DataStorage.Instance.dict_character_info.Keys)
            {
                Debug.Log("Login.. " + _character_id);
                Protocol_login.EnterCharacter(DataManager.my_account_token, _character_id);
                break;
            }
        }

        if (GUI.Button(new Rect(line1_x, button_line++ * y, 200, y), "login.EnterCharacter"))
        {
            foreach (var _character_id in DataStorage.Instance.dict_character_info.Keys)
            {
                Debug.Log("Login.. " + _character_id);
                Protocol_login.EnterCharacter(DataManager.my_account_token, _character_id);
                break;
            }
        }

        if (GUI.Button(new Rect(line1_x, button_line++ * y, 200, y), "login.QuickCreateCharacter"))
        {
            // Sends 149 create requests in one click, for i from 1 to 149. Names are a fixed
            // prefix plus the index, and the last argument is drawn as 1 or 2.
            for (uint i = 1; i < 150; ++i)
            {
                Protocol_login.CreateCharacter(DataManager.my_account_token, "公会测试员_" + i.ToString(), "[avatar]", UnityEngine.Random.Range(1, 3));
            }
        }
    }

    /// <summary>
    /// Item and equipment requests with fixed ids and amounts. GM grants sit above the buttons that
    /// use the same ids; for example, ten of 200401 can be granted before JewelCombine 200401 or
    /// EquipSlotUseJewel is tried.
    /// </summary>
    public void show_item_module()
    {
        var y = 20;

        var line1_x = 200;

        // Buttons in this module are 300 px wide, so from x 200 they end at 500, the edge of the
        // scroll view.
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.BagExpand"))
        {
            Protocol_character.BagExpand(1);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.AddItem gold 10000"))
        {
            Protocol_gm.GMAddItem(1, 10000);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.AddItem 200401 10"))
        {
            Protocol_gm.GMAddItem(200401, 10);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.AddItem 111102 1"))
        {
            Protocol_gm.GMAddItem(111102, 1);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.AddItem 310001 5"))
        {
            Protocol_gm.GMAddItem(310001, 5);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.AddItem 411011 2"))
        {
            Protocol_gm.GMAddItem(411011, 2);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.JewelCombine 200401"))
        {
            Protocol_character.JewelCombine(200401);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.JewelCombine 200402"))
        {
            Protocol_character.JewelCombine(200402);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.JewelCombine 200403"))
        {
            Protocol_character.JewelCombine(200403);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.SellItem"))
        {
            Protocol_character.SellItem(310001, 2);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.EquipSlotWear"))
        {
            Protocol_character.EquipSlotWear(1, 6658);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.EquipSlotLevelup+1"))
        {
            // The second argument is 0 here and 10 in the next button, which the labels call +1
            // and to 10.
            Protocol_character.EquipSlotLevelup(1, 0);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.EquipSlotLevelup to 10"))
        {
            Protocol_character.EquipSlotLevelup(1, 10);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.EquipSlotUpgrade"))
        {
            Protocol_character.EquipSlotUpgrade(1);
        }

        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.EquipSlotAddJewelSlot"))
        {
            Protocol_character.EquipSlotAddJewelSlot(2);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.EquipSlotUseJewel"))
        {
            Protocol_character.EquipSlotUseJewel(2, 2, 200401);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.EquipSlotRemoveJewel"))
        {
            Protocol_character.EquipSlotRemoveJewel(2, 2);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.EquipSlotUseEnchant"))
        {
            Protocol_character.EquipSlotUseEnchant(2, 411021, 1);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.MeltingEquipment"))
        {
            // Collects up to six inventory ids, in array order, for items whose item_id lies
            // strictly between 100000 and 200000 and whose part is 0. Unfilled slots keep the int
            // default of 0, and all six values are sent. With two matches, for example, the call
            // gets id1, id2, 0, 0, 0, 0.
            int[] id_array = new int[6];
            int n = 0;
            foreach (var item_info in DataStorage.Instance.my_item_info_arr)
            {
                // The n < 6 test stops filling at six entries, although the loop keeps scanning
                // the rest of the array.
                if (item_info.item_id > 100000 && item_info.item_id < 200000 &&
                    item_info.part == 0 && n < 6 )
                {
                    id_array[n] = item_info.id;
                    n++;
                }
            }

            // Logs the six ids joined by underscores before the request, so the console shows
            // exactly what was sent.
            Debug.Log("MeltingEquipment " +
                id_array[0].ToString() + "_" +
                id_array[1].ToString() + "_" +
                id_array[2].ToString() + "_" +
                id_array[3].ToString() + "_" +
                id_array[4].ToString() + "_" +
                id_array[5].ToString());

            Protocol_character.MeltingEquipment(id_array[0], id_array[1], id_array[2], id_array[3], id_array[4], id_array[5]);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.RefreshMeltingShop get"))
        {
            // The three refresh buttons pass 1, 0 and 2, labelled get, refresh and use gold
            // refresh.
            Protocol_character.RefreshMeltingShop(1);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.RefreshMeltingShop refresh"))
        {
            Protocol_character.RefreshMeltingShop(0);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.RefreshMeltingShop use gold refresh"))
        {
            Protocol_character.RefreshMeltingShop(2);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.BuyMeltingShop"))
        {
            // Buys only the first shop entry, and nothing is sent while my_meltingshop_info_arr is
            // empty.
            foreach(var meltingshop_info in DataStorage.Instance.my_meltingshop_info_arr)
            {
                Debug.Log("BuyMeltingShop " + meltingshop_info.id);
                Protocol_character.BuyMeltingShop(meltingshop_info.id);
                break;
            }
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.BuyDailyLimit 1001"))
        {
            // Two daily-limit buys with ids 1001 and 1002, quantity 1 each.
            Protocol_character.BuyDailyLimit(1001, 1);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.BuyDailyLimit 1002"))
        {
            Protocol_character.BuyDailyLimit(1002, 1);
        }
    }

    public void show_battle_module()
    {
        var y = 20;

        var line1_x = 200;

        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.StartBattle normal"))
        {
            // Uses the character's stored stage. A zero or negative value falls back to 10101, so
            // the button still sends a usable id before any stage has been recorded.
            var stage_prog_id = DataStorage.Instance.my_character_info.stage;
            if (stage_prog_id <= 0)
                stage_prog_id = 10101;

            // The second argument is 0 here and 1 in the boss button; the third is fixed text.
            Protocol_character.StartBattle(stage_prog_id, 0, "Args");
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.StartBattle normal boss"))
        {
            var stage_prog_id = DataStorage.Instance.my_character_info.stage;
            if (stage_prog_id <= 0)
                stage_prog_id = 10101;

            Protocol_character.StartBattle(stage_prog_id, 1, "Args");
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.StartBattle skytower"))
        {
            // Fixed ids 20001 and 30001 are used for the skytower and demonspace buttons,
            // independent of the stored stage.
            Protocol_character.StartBattle(20001, 0, "Args");
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.StartBattle demonspace"))
        {
            Protocol_character.StartBattle(30001, 0, "Args");
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.EndBattle Win"))
        {
            Protocol_character.EndBattle(0, 1, 0, string.Empty, string.Empty);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.EndBattle Lose"))
        {
            Protocol_character.EndBattle(0, 1, 0, string.Empty, string.Empty);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "gm.JumpStage"))
        {
            // GM stage jump to 10125 and stage progress set to 10133, both fixed.
            Protocol_gm.GMJumpStage(10125);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "gm.SetStageProgress"))
        {
            Protocol_gm.GMSetStageProgress(10133);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "gm.GetOfflineAward"))
        {
            // Fixed arguments for the GM offline award and for SyncAttrib.
            Protocol_gm.GMGetOfflineAward(5);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.SyncAttrib"))
        {
            Protocol_character.SyncAttrib(12345);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.SyncSetting"))
        {
            // Sends an empty string followed by five fixed flags.
            Protocol_character.SyncSetting(string.Empty, 1, 0, 1, 0, 1);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.QuickBattle"))
        {
            Protocol_character.QuickBattle();
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.AddItem 390001 5"))
        {
            // Grants five of 390001, the same id that the condition test appends as (390001>=4).
            Protocol_gm.GMAddItem(390001, 5);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.FarmBoss"))
        {
            // Fixed arguments 10105 and 7.
            Protocol_character.FarmBoss(10105, 7);
        }
    }

    /// <summary>
    /// One request button and one local read.
    /// </summary>
    public void show_character_module()
    {
        var y = 20;

        var line1_x = 200;

        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.Reborn"))
        {
            Protocol_character.Reborn(1);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.get Condition"))
        {
            // Reads condition 2001 locally and logs it, with no request sent.
            var result111 = DataGetHelper.GetConditionValue(2001);
            Debug.Log(result111.ToString());
        }
    }

    /// <summary>
    /// Shop, exchange, chest and market requests, plus two buttons that only print cached values.
    /// </summary>
    public void show_shop_module()
    {
        var y = 20;

        var line1_x = 200;

        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "utility.ShopBuyIAP diamond"))
        {
            Protocol_utility.ShopBuyIAP(2, "diamond_pack_2.unlimitedtower.dralemex", "XXXXdiamond_pack_2.XXXX");
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "utility.ShopBuyIAP vip"))
        {
            Protocol_utility.ShopBuyIAP(10, "vip_pack_30.unlimitedtower.dralemex", "XXXXvip_pack_30XXXX");
        }
        // The three exchange buttons pass (1, 0), (1, 1) and (10, 1).
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "utility.ShopGoldExchange 1 0"))
        {
            Protocol_utility.ShopGoldExchange(1, 0);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "utility.ShopGoldExchange 1 1"))
        {
            Protocol_utility.ShopGoldExchange(1, 1);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "utility.ShopGoldExchange 10"))
        {
            Protocol_utility.ShopGoldExchange(10, 1);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "gm.AddItem 4 100"))
        {
            // GM grants of 100 of id 4 and 1000 of id 5.
            Protocol_gm.GMAddItem(4, 100);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "gm.AddItem 5 1000"))
        {
            Protocol_gm.GMAddItem(5, 1000);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "utility.ShopBuyDress"))
        {
            Protocol_utility.ShopBuyDress(1);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "character.EquipDressWear"))
        {
            // Fixed slot 11 and item 1010001.
            Protocol_character.EquipDressWear(11, 1010001);
        }

        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "utility.ShopOpenChest 1031"))
        {
            // One chest id per button, 1031 to 1034.
            Protocol_utility.ShopOpenChest(1031);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "utility.ShopOpenChest 1032"))
        {
            Protocol_utility.ShopOpenChest(1032);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "utility.ShopOpenChest 1033"))
        {
            Protocol_utility.ShopOpenChest(1033);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "utility.ShopOpenChest 1034"))
        {
            Protocol_utility.ShopOpenChest(1034);
        }
        // Reads values only and sends nothing. It logs five ids from 1031 and five from 1231 as
        // two blocks; each buy line's label uses the 103x number while the id read is 123x, so buy
        // 1031 reads 1231.
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "Shop Print Info"))
        {
            Debug.Log("=========Print Info=========");

            Debug.Log("=====Daily Use Info====");

            var result = string.Empty;
            result += "use 1031=" + EnumConditionHelper.getValueFromEnum(1031) + "\n";
            result += "use 1032=" + EnumConditionHelper.getValueFromEnum(1032) + "\n";
            result += "use 1033=" + EnumConditionHelper.getValueFromEnum(1033) + "\n";
            result += "use 1034=" + EnumConditionHelper.getValueFromEnum(1034) + "\n";
            result += "use 1035=" + EnumConditionHelper.getValueFromEnum(1035) + "\n";
            Debug.Log(result);
            
            Debug.Log("=====Daily Buy Info====");

            result = string.Empty;
            result += "buy 1031=" + EnumConditionHelper.getValueFromEnum(1231) + "\n";
            result += "buy 1032=" + EnumConditionHelper.getValueFromEnum(1232) + "\n";
            result += "buy 1033=" + EnumConditionHelper.getValueFromEnum(1233) + "\n";
            result += "buy 1035=" + EnumConditionHelper.getValueFromEnum(1235) + "\n";
            result += "buy 1034=" + EnumConditionHelper.getValueFromEnum(1234) + "\n";
            Debug.Log(result);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "utility.MarketRefresh get"))
        {
            // Market refresh with 0 and with 1, labelled get and use gold.
            Protocol_utility.MarketRefresh(0);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "utility.MarketRefresh use gold"))
        {
            Protocol_utility.MarketRefresh(1);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "utility.MarketBuy 2"))
        {
            Protocol_utility.MarketBuy(2);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "utility.MarketChestOpen"))
        {
            Protocol_utility.MarketChestOpen();
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "Market Print Info"))
        {
            // refresh_time keeps the auto_refresh_time of the last slot, because each iteration
            // overwrites it. With no slots it stays empty, and the log prints nothing after the
            // colon.
            Debug.Log("=========Market Info=========");           
            var refresh_time = string.Empty;
            foreach (var _market in DataStorage.Instance.my_market_info_arr) {
                Debug.Log(" Slot: " + _market.slot + 
                    " Item: " + _market.item_id + "*" + _market.item_num +
                    " Price: " + _market.price_type + "*" + _market.price +
                    " Sold: " + _market.sold);
                refresh_time = _market.auto_refresh_time;
            }          
            Debug.Log("AutoRefresh at :" + refresh_time);

            // Mixes player statistics with the prototype setting to show progress toward the
            // chest.
            var chest_count = DataStorage.Instance.my_character_statistic_info.market_chest_count;
            var chest_max = PrototypeStorage.Instance.s_market_setting.chest_max;
            // Clamps the shown count to chest_max, so a count of 12 with a max of 10 prints 10/10.
            if (chest_count > chest_max)
                chest_count = chest_max;
            Debug.Log("Chest progress :" + chest_count + "/" + chest_max);
        }
    }

    /// <summary>
    /// Pet requests, mostly sent in batches over fixed ids, plus one local ranking dump.
    /// </summary>
    public void show_pet_module()
    {
        var y = 20;

        var line1_x = 200;

        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "Pet add item and food"))
        {
            // Grants 100 of each id from 500001 to 500010, plus 10 of 600001 and 100 of 600005,
            // fired back to back in this order.
            Protocol_gm.GMAddItem(500001, 100);
            Protocol_gm.GMAddItem(500002, 100);
            Protocol_gm.GMAddItem(500003, 100);
            Protocol_gm.GMAddItem(500004, 100);
            Protocol_gm.GMAddItem(500005, 100);
            Protocol_gm.GMAddItem(500006, 100);
            Protocol_gm.GMAddItem(500007, 100);
            Protocol_gm.GMAddItem(500008, 100);
            Protocol_gm.GMAddItem(500009, 100);
            Protocol_gm.GMAddItem(500010, 100);
            Protocol_gm.GMAddItem(600001, 10);
            Protocol_gm.GMAddItem(600005, 100);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "PetCombine (500002)"))
        {
            // Sends ten combine requests in one click, for ids 510001 to 510010.
            Protocol_character.PetCombine(510001);
            Protocol_character.PetCombine(510002);
            Protocol_character.PetCombine(510003);
            Protocol_character.PetCombine(510004);
            Protocol_character.PetCombine(510005);
            Protocol_character.PetCombine(510006);
            Protocol_character.PetCombine(510007);
            Protocol_character.PetCombine(510008);
            Protocol_character.PetCombine(510009);
            Protocol_character.PetCombine(510010);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "PetCombine (510002)"))
        {
            Protocol_character.PetCombine(510002);
           
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "PetFeed (2,600005)"))
        {
            // Feeds pets 1 to 10 one unit of 600005 each.
            Protocol_character.PetFeed(1, 600005, 1);
            Protocol_character.PetFeed(2, 600005, 1);
            Protocol_character.PetFeed(3, 600005, 1);
            Protocol_character.PetFeed(4, 600005, 1);
            Protocol_character.PetFeed(5, 600005, 1);
            Protocol_character.PetFeed(6, 600005, 1);
            Protocol_character.PetFeed(7, 600005, 1);
            Protocol_character.PetFeed(8, 600005, 1);
            Protocol_character.PetFeed(9, 600005, 1);
            Protocol_character.PetFeed(10, 600005, 1);

        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "PetAddStar (2)"))
        {
            // Sends add-star requests for pets 1 to 10.
            Protocol_character.PetAddStar(1);
            Protocol_character.PetAddStar(2);
            Protocol_character.PetAddStar(3);
            Protocol_character.PetAddStar(4);
            Protocol_character.PetAddStar(5);
            Protocol_character.PetAddStar(6);
            Protocol_character.PetAddStar(7);
            Protocol_character.PetAddStar(8);
            Protocol_character.PetAddStar(9);
            Protocol_character.PetAddStar(10);

        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "PetAwake (2)"))
        {
            Protocol_character.PetAwake(2);
        }

        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "PetToSlot (2,1)"))
        {
            Protocol_character.PetToSlot(2, 1);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "PetReroll (2,1,1)"))
        {
            // The nested loops send 2 × 2 × 9 = 36 reroll requests. attrib_count and lock_index
            // each run from 1 to 2, and pet_id runs from 1 to 9 because the inner bound is < 10.
            for (int attrib_count = 1; attrib_count <= 2; attrib_count++ )
            {
                for (int lock_index = 1; lock_index <= 2; lock_index++)
                {
                    for (int pet_id = 1; pet_id < 10; pet_id++)
                    {
                        Protocol_character.PetReroll(pet_id, attrib_count, lock_index);
                    }
                }
            }
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "PetGetInfo"))
        {
            Protocol_character.PetGetInfo();
        }

        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "PetAdventureRefresh(0)"))
        {
            Protocol_character.PetAdventureRefresh(0);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "PetAdventureRefresh(1)"))
        {
            Protocol_character.PetAdventureRefresh(1);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "PetAdventureStart(x,1,2,3)"))
        {
            // Starts only the first adventure in the cached list, with fixed pets and a final 1,
            // and sends nothing if the list is empty.
            foreach (var _pet_adventure_info in DataStorage.Instance.my_pet_adventure_info_arr)
            {
                Protocol_character.PetAdventureStart(_pet_adventure_info.id, 1, 2, 3, 1);
                break;
            }
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "PetAdventureCommit(x,1)"))
        {
            foreach (var _pet_adventure_info in DataStorage.Instance.my_pet_adventure_info_arr)
            {
                // Commits only the first cached adventure.
                Protocol_character.PetAdventureCommit(_pet_adventure_info.id, 1);
                break;
            }
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "PetAdventureCommit(x,1)"))
        {
            foreach (var _pet_adventure_info in DataStorage.Instance.my_pet_adventure_info_arr)
            {
                Protocol_character.PetAdventureCommit(_pet_adventure_info.id, 1);
                break;
            }
        }

        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "PetListForAdventrure"))
        {
            // A local computation only. For each cached adventure, GetBestPetForAdventure's result
            // dictionary is written as a header per key plus that entry's debug text, one console
            // entry per adventure.
            foreach (var _pet_adventure_info in DataStorage.Instance.my_pet_adventure_info_arr)
            {
                Debug.Log("=========GetBestPetForAdventure=========" + _pet_adventure_info.id + "  stage:" + _pet_adventure_info.adventure_stage);
                string debug_message = string.Empty;
                var result = WelriLix.Business.UI.UIFeaturePet.GetBestPetForAdventure(_pet_adventure_info.id);
                foreach (KeyValuePair<int, WelriLix.Business.UI.UIFeaturePet.PetAdventure_effect> kvp in result)
                {
                    debug_message += "======pet[[" + kvp.Key +"]]=======\n";
                    debug_message += kvp.Value.GetDebugInfo();
                }
                Debug.Log(debug_message);
            }
        }

        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "Pet add and level up"))
        {
            // Grants 510011 twice, first 1 then 2, then food, and feeds pet 11 one unit of 600005,
            // all in a single click.
            Protocol_gm.GMAddItem(510011, 1); 
            Protocol_gm.GMAddItem(510011, 2);
            Protocol_gm.GMAddItem(600001, 10);
            Protocol_gm.GMAddItem(600005, 100);
            Protocol_character.PetFeed(11, 600005, 1);
        }
    }

    /// <summary>
    /// Mail, task and debug-print buttons. They use a literal x of 200 rather than a line1_x local,
    /// which puts them in the same column as the other modules.
    /// </summary>
    public void show_utility_module()
    {
        var y = 20;
        if (GUI.Button(new Rect(200, y * button_line++, 300, y), "utility.GetAllEmail"))
        {
            // Requests mail with arguments 0 and 10.
            Protocol_utility.GetAllEmail(0, 10);
        }
        // The parentheses around button_line++ change nothing; the row is taken and then advanced
        // like the others.
        if (GUI.Button(new Rect(200, y * (button_line++), 300, y), "utility.OpenMail"))
        {
            Protocol_utility.OpenEmail(100);
        }
        if (GUI.Button(new Rect(200, y * button_line++, 300, y), "activity.CompleteTask 1001"))
        {
            // Completes tasks 1001, 1004 and 2001, one per button, each with 0 as the second
            // argument.
            Protocol_activity.CompleteTask(1001, 0);
        }

        if (GUI.Button(new Rect(200, y * button_line++, 300, y), "activity.CompleteTask 1004"))
        {
            Protocol_activity.CompleteTask(1004, 0);
        }

        if (GUI.Button(new Rect(200, y * button_line++, 300, y), "activity.CompleteTask 2001"))
        {
            Protocol_activity.CompleteTask(2001, 0);
        }
        if (GUI.Button(new Rect(200, y * button_line++, 300, y), "TipsTest"))
        {
            // Builds the tips dictionary just before printing it, so the print reflects a fresh
            // build.
            GameSystem.TipsManager.Instance.CreateTipsDict();
            GameSystem.TipsManager.Instance.DebugPrint();
        }
        if (GUI.Button(new Rect(200, y * button_line++, 300, y), "SystemUnlockTest"))
        {
            GameSystem.SystemUnlockManager.DebugPrint();
        }
        if (GUI.Button(new Rect(200, y * button_line++, 300, y), "ShowConditions"))
        {
            // Reads five condition values locally and logs each on its own line, with no request
            // sent.
            Debug.Log("Condition 106: "
                + DataGetHelper.GetConditionValue(106));
            Debug.Log("Condition 107: "
                + DataGetHelper.GetConditionValue(107));
            Debug.Log("Condition 108: "
                + DataGetHelper.GetConditionValue(108));
            Debug.Log("Condition 432: "
                + DataGetHelper.GetConditionValue(432));
            Debug.Log("Condition 433: "
                + DataGetHelper.GetConditionValue(433));
        }
    }

    /// <summary>
    /// Guild membership, search, application and management requests. Several buttons act on lists
    /// cached in DataStorage by earlier requests.
    /// </summary>
    public void show_guild_base_module()
    {
        var y = 20;

        var line1_x = 200;

        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "LoginRandomGuildTester"))
        {
            // Random.Range(1000, 1100) gives a character id from 1000 to 1099, which is entered
            // with the current account token.
            var _character_id = UnityEngine.Random.Range(1000, 1100);
            Debug.Log("Login.. " + _character_id);
            Protocol_login.EnterCharacter(DataManager.my_account_token, _character_id);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "Add Diamond 200"))
        {
            // Grants 200 of id 2, which the label calls diamond.
            Protocol_gm.GMAddItem(2, 200);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildCreate"))
        {
            // The guild name gets a random suffix from 0 to 9999, and the second argument is fixed
            // at "0".
            var name = "RandomGuild_" + UnityEngine.Random.Range(0, 10000).ToString();
            Protocol_guild.GuildCreate(name, "0");
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildDismiss"))
        {
            Protocol_guild.GuildDismiss();
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildJoin"))
        {            
            // Key 1 of dict_guild_result_info_arr is the list that the print button shows under
            // Recommend. One join request is sent per guild in it, and nothing is sent if the key
            // is missing.
            if (DataStorage.Instance.dict_guild_result_info_arr.ContainsKey(1))
            {
                foreach (var _guild_result_info in DataStorage.Instance.dict_guild_result_info_arr[1])
                {
                    var guild_id = _guild_result_info.guild_id;
                    Protocol_guild.GuildJoin(guild_id);
                }
            }
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildQuit"))
        {
            Protocol_guild.GuildQuit();
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildGetList 1"))
        {
            // List types 1 and 2, matching the Recommend and Top keys that the print button reads.
            Protocol_guild.GuildGetList(1);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildGetList 2"))
        {
            Protocol_guild.GuildGetList(2);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildSearch"))
        {
            // Searches with the fixed text "1", whose results the print button reads under key 3.
            Protocol_guild.GuildSearch("1");
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.PrintSearchResult"))
        {
            // Builds one log from the three result lists under their headings. Ids with no entry
            // in dict_guild_info are skipped, and a missing key leaves its heading with nothing
            // under it.
            var message = "=====Recommend=====\n" ;
            if (DataStorage.Instance.dict_guild_result_info_arr.ContainsKey(1))
            {
                foreach (var _guild_result_info in DataStorage.Instance.dict_guild_result_info_arr[1])
                {
                    var guild_id = _guild_result_info.guild_id;
                    if (DataStorage.Instance.dict_guild_info.ContainsKey(guild_id))
                    {
                        message += "=Guild=ID:"
                            + guild_id
                            + " Name:"
                            + DataStorage.Instance.dict_guild_info[guild_id].name
                            + "\n";
                    }
                }
            }
            message += "=====Top=====\n";
            if (DataStorage.Instance.dict_guild_result_info_arr.ContainsKey(2))
            {
                foreach (var _guild_result_info in DataStorage.Instance.dict_guild_result_info_arr[2])
                {
                    var guild_id = _guild_result_info.guild_id;
                    if (DataStorage.Instance.dict_guild_info.ContainsKey(guild_id))
                    {
                        message += "=Guild=ID:"
                            + guild_id
                            + " Name:"
                            + DataStorage.Instance.dict_guild_info[guild_id].name
                            + "\n";
                    }
                }
            }
            message += "=====Search=====\n";
            if (DataStorage.Instance.dict_guild_result_info_arr.ContainsKey(3))
            {
                foreach (var _guild_result_info in DataStorage.Instance.dict_guild_result_info_arr[3])
                {
                    var guild_id = _guild_result_info.guild_id;
                    if (DataStorage.Instance.dict_guild_info.ContainsKey(guild_id))
                    {
                        message += "=Guild=ID:"
                            + guild_id
                            + " Name:"
                            + DataStorage.Instance.dict_guild_info[guild_id].name
                            + "\n";
                    }
                }
            }            
            Debug.Log(message);
        }     
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildApplicationGet"))
        {
            // Requests applications with arguments 0 and 10.
            Protocol_guild.GuildApplicationGet(0,10);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildApplicationAccept"))
        {
            // Joins the ids of received applications with commas; ids 7, 9 and 12, for example,
            // give "7,9,12". With no applications the request still goes out, with an empty
            // string.
            var id_list = string.Empty;
            foreach (var _guild_received_application_info in DataStorage.Instance.my_guild_received_application_info_arr)
            { 
                var id_string = _guild_received_application_info.id.ToString();
                if (id_list != string.Empty)
                {
                    id_list += ",";
                }
                if (id_string != string.Empty)
                {
                    id_list += id_string;      
                }
            }
            Protocol_guild.GuildApplicationAccept(id_list);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildApplicationDecline"))
        {
            // Builds the same comma-joined list as the accept button, but sends it as a decline.
            var id_list = string.Empty;
            foreach (var _guild_received_application_info in DataStorage.Instance.my_guild_received_application_info_arr)
            {
                var id_string = _guild_received_application_info.id.ToString();
                if (id_list != string.Empty)
                {
                    id_list += ",";
                }
                if (id_string != string.Empty)
                {
                    id_list += id_string;
                }
            }
            Protocol_guild.GuildApplicationDecline(id_list);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildMemberGetList"))
        {
            Protocol_guild.GuildMemberGetList();
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildMemberGetDetail"))
        {
            // Requests details for the first member whose place is below 10, then stops.
            foreach (var _guild_member_info in DataStorage.Instance.my_guild_member_info_arr)
            {
                if (_guild_member_info.place < 10)
                {
                    Protocol_guild.GuildMemberGetDetail(_guild_member_info.character_id);
                    break;
                }
            }
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildMemberPromote"))
        {
            // Has no break, so one promote request is sent for every member whose place is below
            // 10.
            foreach (var _guild_member_info in DataStorage.Instance.my_guild_member_info_arr)
            {
                if (_guild_member_info.place < 10)
                {
                    Protocol_guild.GuildMemberPromote(_guild_member_info.character_id);
                }
            }
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildMemberDemotion"))
        {
            // Also has no break, so every member whose place is below 10 gets a demotion request.
            foreach (var _guild_member_info in DataStorage.Instance.my_guild_member_info_arr)
            {
                if (_guild_member_info.place < 10)
                {
                    Protocol_guild.GuildMemberDemotion(_guild_member_info.character_id);
                }
            }
        }

        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildMemberKick"))
        {
            // Kicks only the first member whose place is below 10.
            foreach (var _guild_member_info in DataStorage.Instance.my_guild_member_info_arr)
            {
                if (_guild_member_info.place < 10)
                {
                    Protocol_guild.GuildMemberKick(_guild_member_info.character_id);
                    break;
                }
            }
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildChangeNotice"))
        {
            // Notice and icon texts get a random suffix from 1 to 999.
            var name = "Notice" + UnityEngine.Random.Range(1, 1000).ToString();
            Protocol_guild.GuildChangeNotice(name);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildChangeIcon"))
        {
            var name = "Icon" + UnityEngine.Random.Range(1, 1000).ToString();
            Protocol_guild.GuildChangeIcon(name);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildChangeLeader"))
        {
            // Hands leadership to the first member whose place is below 10.
            foreach (var _guild_member_info in DataStorage.Instance.my_guild_member_info_arr)
            {
                if (_guild_member_info.place < 10)
                {
                    Protocol_guild.GuildChangeLeader(_guild_member_info.character_id);
                    break;
                }
            }
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildCaptureLeader"))
        {
            Protocol_guild.GuildCaptureLeader();
        }
    }

    /// <summary>
    /// Each button sends one guild request with fixed zero arguments, or none, and reads no local
    /// data.
    /// </summary>
    public void show_guild_advance_module()
    {
        var y = 20;

        var line1_x = 200;

        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildPray"))
        {
            Protocol_guild.GuildPray(0);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildPrayLog"))
        {
            Protocol_guild.GuildPrayLog();
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildTechGetList"))
        {
            Protocol_guild.GuildTechGetList();
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildTechUnlock"))
        {
            Protocol_guild.GuildTechUnlock(0);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildTechUpgrade"))
        {
            Protocol_guild.GuildTechUpgrade(0);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildShopRefresh"))
        {
            Protocol_guild.GuildShopRefresh(0);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildShopBuy"))
        {
            Protocol_guild.GuildShopBuy(0);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildTrainStart"))
        {
            Protocol_guild.GuildTrainStart(0,0);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildTrainCommit"))
        {
            Protocol_guild.GuildTrainCommit(0);
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildTrainGetResultList"))
        {
            Protocol_guild.GuildTrainGetResultList();
        }
        if (GUI.Button(new Rect(line1_x, button_line++ * y, 300, y), "guild.GuildTrainGetAward"))
        {
            Protocol_guild.GuildTrainGetAward(0);
        }
    }
}
