/*
 * An immediate-mode GUI control placed on a grid by Row and Line. Display has to be called from an
 * OnGUI pass every frame. It draws an optional text field beside a button and, on click, invokes
 * whichever callback is set. Each of the three constructors fills one callback, and Display tests
 * them in a fixed order: the int callback, then the int-and-float one, then the string one.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class TestButton
{
	public int Line;
	public int Row;
	
	
	
	private string Name;
	public DelTestFunc Func;
	public DelTestParamFunc Func2;
    public DelTestArgFunc FuncArg;
    public TestModePanel toPanel;
	public bool hasInput = true;

	protected int rowWidth = 240;
	protected int lineHeight = 30;
	protected int buttonWidth = 80;

    public TestButton() {}

    public TestButton( int row, int line, string buttonText, DelTestArgFunc func, bool input = true)
    {
        this.Row = row;
        this.Line = line;
        this.Name = buttonText;
        this.FuncArg = func;
        hasInput = input;
    }
    public TestButton(int row, int line, string buttonText, DelTestParamFunc func, bool input = true)
	{
		this.Row = row;
		this.Line = line;
		this.Name = buttonText;
		this.Func2 = func;
		hasInput = input;
	}
	public TestButton(int row, int line, string buttonText, DelTestFunc func, bool input = true)
	{
		this.Row = row;
		this.Line = line;
		this.Name = buttonText;
		this.Func = func;
		hasInput = input;
	}

	
	protected string text = string.Empty;
	public string TextValue{
		get{return this.text;}
		set{text = value;}
	}
	
	protected string text2 = string.Empty;
	
	public virtual void Display()
	{
		if (this.Func != null)
		{
			if(hasInput)
			{
				text = GUI.TextField(new Rect(10 + rowWidth * Row, (Line+1) * lineHeight, buttonWidth, lineHeight), text);
				// Non-digits are stripped on every frame, so a minus sign or a decimal point can
				// never stay in the field, and an empty field parses as 0 below.
				text = Regex.Replace( text, "[^0-9]", string.Empty);
			}
			if(GUI.Button(new Rect( buttonWidth + 20 + rowWidth * Row, (Line+1) * lineHeight, buttonWidth, lineHeight),Name))
			{
				int n = 0;
				int.TryParse(text,out n);
				Func( n );
			}
		}
		else if (this.Func2 != null)
		{
			int n = 0;
			float n2 = 0;
			if(hasInput)
			{
				// Two half-height fields share one cell: the top one keeps digits for an int, the
				// bottom one keeps digits and dots for a float. The font is shrunk to 10 for them
				// and set to 20 before the button is drawn.
				GUI.skin.textField.fontSize = 10;
				text = GUI.TextField(new Rect(10 + rowWidth * Row, (Line+1) * lineHeight, buttonWidth, lineHeight * 0.5f), text);
				text = Regex.Replace( text, "[^0-9]", string.Empty);
				int.TryParse(text,out n);
				text2 = GUI.TextField(new Rect(10 + rowWidth * Row, (Line+1) * lineHeight + lineHeight * 0.5f, buttonWidth, lineHeight * 0.5f), text2);
				text2 = Regex.Replace( text2, "[^0-9.]", string.Empty);
				float.TryParse(text2,out n2);		
			}
			GUI.skin.textField.fontSize = 20;
			if(GUI.Button(new Rect( buttonWidth + 20 + rowWidth * Row, (Line+1) * lineHeight, buttonWidth, lineHeight),Name))
			{
				Func2( n, n2);
			}
		}
        else if (this.FuncArg != null)
        {
            if (hasInput)
            {
                text = GUI.TextField(new Rect(10 + rowWidth * Row, (Line + 1) * lineHeight, buttonWidth, lineHeight), text);
                text = Regex.Replace(text, "[^0-9,.]", string.Empty);
            }
            if (GUI.Button(new Rect(buttonWidth + 20 + rowWidth * Row, (Line + 1) * lineHeight, buttonWidth, lineHeight), Name))
            {
                FuncArg( text );
            }
        }
	}
}
