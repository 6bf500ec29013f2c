/*
 * Draws a grid cell with a label and, beside it, either an editable field that keeps only digits,
 * dots and commas, or a read-only label showing inputText. Its Display draws no button and calls
 * no callback, so entries here only collect or show text.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class testInputButton : TestButton {

	string labelText;
    public string inputText = string.Empty;
	public testInputButton(int row, int line, string label, bool input = true)
	{
		this.Row = row;
		this.Line = line;
        this.labelText = label;
		hasInput = input;
	}

	
	public override void Display()
	{		
        GUI.Label( new Rect(10 + rowWidth * Row, (Line+1) * lineHeight, buttonWidth, lineHeight), labelText);
        if (hasInput)
		{
            text = GUI.TextField(new Rect(20 + buttonWidth + rowWidth * Row, (Line + 1) * lineHeight, buttonWidth, lineHeight), text);
			text = Regex.Replace( text, "[^0-9.,]", string.Empty);
		}
        else
        {
            GUI.Label(new Rect(20 + buttonWidth + rowWidth * Row, (Line + 1) * lineHeight, buttonWidth, lineHeight), inputText);
        }
	}
}
