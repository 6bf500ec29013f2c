using System;
using System.IO;
using UnityEngine;
using UnityEngine.Headless;
using UnityEngine.UI;
using WelriLix.Module.UI;
using Xunit;
using Object = UnityEngine.Object;

// Engine behaviours the game's jobs rest on, driven through the game's own classes where they exist.
public class EngineTests
{
    // Writes test assets under the output's Resources/EngineTests folder (the folder Resources.Load reads).
    static void WriteAsset(string name, string json)
    {
        string dir = Path.Combine(AppContext.BaseDirectory, "Resources", "EngineTests");
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, name), json);
    }

    public class Holder : MonoBehaviour
    {
        [Serializable]
        public class Slot
        {
            public int count;
            public Transform anchor;
        }

        public GameObject child;
        public UIEventListener listener;
        public Slot slot;
        public int awakes;
        int scratch = 1;

        void Awake() { awakes++; }

        public int Scratch { get { return scratch; } set { scratch = value; } }
    }

    [Fact]
    public void AnimatorTransitionsCallStateBehaviours()
    {
        Engine.Reset();
        WriteAsset("Flow.controller.json",
            "{\"parameters\":{\"Attack\":\"Trigger\",\"Combo\":\"Int\"}," +
            "\"layers\":[{\"name\":\"Base\",\"defaultState\":\"Idle\",\"states\":[" +
            "{\"name\":\"Idle\",\"transitions\":[{\"to\":\"Hit\",\"conditions\":[[\"Attack\",\"If\"],[\"Combo\",\"Greater\",1]]}]}," +
            "{\"name\":\"Hit\",\"tag\":\"fight\",\"length\":0.5,\"behaviours\":[\"AnimationBehaviour\"],\"transitions\":[{\"to\":\"Idle\",\"exitTime\":1.0}]}]}]}");
        var go = new GameObject("Hero");
        var animator = go.AddComponent<Animator>();
        animator.runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("EngineTests/Flow");
        int exits = 0;
        animator.GetBehaviour<AnimationBehaviour>().eventStateExit += () => exits++;

        animator.SetTrigger("Attack");
        Engine.Run(3);
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"));   // Combo not above 1 yet
        animator.SetInteger("Combo", 2);
        Engine.Step();
        var info = animator.GetCurrentAnimatorStateInfo(0);
        Assert.True(info.IsName("Base.Hit") && info.IsTag("fight"));
        Assert.False(animator.GetBool("Attack"));   // the trigger was consumed
        Assert.Equal(0, exits);
        Engine.Run(16);   // 0.53 s: the exit time of the 0.5 s state has passed
        Assert.Equal(1, exits);
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"));
    }

    [Fact]
    public void InstantiateClonesThePrefabTreeWithReferencesToTheClone()
    {
        Engine.Reset();
        WriteAsset("Panel.prefab.json",
            "{\"name\":\"Panel\",\"components\":[{\"type\":\"EngineTests+Holder\",\"fields\":{" +
            "\"child\":{\"ref\":\"Btn\"},\"listener\":{\"ref\":\"Btn\",\"component\":\"WelriLix.Module.UI.UIEventListener\"}," +
            "\"slot\":{\"count\":3,\"anchor\":{\"ref\":\"Btn/Icon\"}}}}]," +
            "\"children\":[{\"name\":\"Btn\",\"components\":[{\"type\":\"WelriLix.Module.UI.UIEventListener\"}]," +
            "\"children\":[{\"name\":\"Icon\",\"active\":false}]}]}");
        var prefab = Resources.Load<GameObject>("EngineTests/Panel");
        var source = prefab.GetComponent<Holder>();
        Assert.Equal(0, source.awakes);   // a prefab asset is not live
        Assert.Null(GameObject.Find("Panel"));
        source.Scratch = 5;

        var clone = Object.Instantiate(prefab).GetComponent<Holder>();
        Assert.Equal("Panel(Clone)", clone.name);
        Assert.Equal(1, clone.awakes);
        Assert.Same(clone.transform.Find("Btn").gameObject, clone.child);
        Assert.Same(clone.child.GetComponent<UIEventListener>(), clone.listener);
        Assert.Same(clone.transform.Find("Btn/Icon"), clone.slot.anchor);
        Assert.NotSame(source.slot, clone.slot);
        Assert.Equal(3, clone.slot.count);
        Assert.Equal(1, clone.Scratch);   // private fields are not serialized, so not copied
        Assert.False(clone.slot.anchor.gameObject.activeSelf);
    }

    [Fact]
    public void DestroyedComponentReadsAsNullAfterTheFrame()
    {
        Engine.Reset();
        var go = new GameObject("Btn");
        var first = UIEventListener.Get(go);
        Assert.Same(first, UIEventListener.Get(go));
        Object.Destroy(first);
        Assert.True(first != null);   // Destroy waits for the end of the frame
        Engine.Step();
        Assert.True(first == null);
        var second = UIEventListener.Get(go);
        Assert.NotSame(first, second);
        Assert.True(second);
    }

    [Fact]
    public void ScreenClickAndTypeCommandsReachTheUi()
    {
        Engine.Reset();
        var canvas = new GameObject("Canvas");
        canvas.AddComponent<Canvas>();
        var ok = new GameObject("Ok");
        ok.transform.SetParent(canvas.transform, false);
        ok.AddComponent<Image>();
        var label = new GameObject("Label");
        label.transform.SetParent(ok.transform, false);
        label.AddComponent<Text>().text = "Enter";
        GameObject clicked = null;
        UIEventListener.Get(ok).onClick = g => clicked = g;
        var name = new GameObject("Name");
        name.transform.SetParent(canvas.transform, false);
        var field = name.AddComponent<InputField>();
        field.characterLimit = 4;
        string ended = null;
        field.onEndEdit.AddListener(s => ended = s);
        var hidden = new GameObject("Hidden");
        hidden.transform.SetParent(canvas.transform, false);
        hidden.AddComponent<Button>();
        hidden.SetActive(false);

        string screen = Engine.Command("screen");
        Assert.Contains("[click Canvas/Ok]", screen);
        Assert.Contains("\"Enter\"", screen);
        Assert.Contains("[type Canvas/Name]", screen);
        Assert.DoesNotContain("Hidden", screen);

        Engine.Command("click Canvas/Ok");
        Assert.Same(ok, clicked);
        Assert.StartsWith("no active object", Engine.Command("click Hidden"));
        Engine.Command("type Name guest1");
        Assert.Equal("gues", ended);
    }

    [Fact]
    public void JsonUtilityKeepsInitializersAndReadsOnlyFields()
    {
        var setting = JsonUtility.FromJson<pet_adventure_setting>("{\"reroll_price\":\"120\",\"unknown\":[1],\"pet_exp_per_hour\":300}");
        Assert.Equal(120, setting.reroll_price);
        Assert.Equal(300, setting.pet_exp_per_hour);
        Assert.Equal(50, setting.double_income_price);
        // a value of the wrong shape leaves only that field at its default
        setting = JsonUtility.FromJson<pet_adventure_setting>("{\"reroll_price\":[1],\"pet_exp_per_hour\":3}");
        Assert.Equal(100, setting.reroll_price);
        Assert.Equal(3, setting.pet_exp_per_hour);
        var err = JsonUtility.FromJson<error_code>(JsonUtility.ToJson(new error_code { code = 7, desc = "busy" }));
        Assert.Equal(7, err.code);
        Assert.Equal("busy", err.desc);
        Assert.Throws<ArgumentException>(() => JsonUtility.FromJson<error_code>("[{\"code\":1}]"));
    }
}
