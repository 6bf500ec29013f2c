/*
 * Holds a lazily created list of TestButtons. It sizes its scroll area from the buttons' largest
 * Line, looks a button up by Row and Line, and draws every button in list order. Init empties the
 * list; subclasses can override Init to add their own buttons.
 */
using UnityEngine;
using System.Collections.Generic;

public class TestModePanel {
    private List<TestButton> _testButtons;
    public List<TestButton> TestButtons {
        get {
            if(_testButtons == null) {
                _testButtons = new List<TestButton>();
            }
            return _testButtons;
        }
    }

    public float Height {
        get {
            int line = 0;
            for(int i = 0; i < TestButtons.Count; i ++) {
                line = Mathf.Max(line, TestButtons[i].Line);
            }
            return line * 30;
        }
    }

    public TestButton GetButton(int row, int line) {
        // Returns the first button whose Row and Line both match, or null if none does.
        for(int i = 0; i < TestButtons.Count; i ++) {
            if(TestButtons[i].Row == row && TestButtons[i].Line == line) {
                return TestButtons[i];
            }
        }
        return null;
    }

    public virtual void Init() {
        TestButtons.Clear();
    }

    public virtual void UpdateWindow() {
        foreach (TestButton button in this.TestButtons) {
            button.Display();
        }
    }

}
