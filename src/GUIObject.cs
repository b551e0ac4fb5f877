/*
 * Holds one GUI element's rectangle, text, font size, kind flags and click callback; only the text
 * can change after construction.
 */
using System.Runtime;
using UnityEngine;

public class GUIObject{

	private Rect	guiRect;
	private string	content;
	private int		size;
	private bool	label;
	private bool	button;
	private GUIManager.guiHandle	buttonFunction;
	
	public GUIObject(Rect _guiRect, string _content, int _size, bool _label, bool _button, GUIManager.guiHandle _buttonFunction){
		guiRect = _guiRect;
		content = _content;
		size = _size;
		label = _label;
		button = _button;
		buttonFunction = _buttonFunction;
	}
	
	public Rect GuiRect{
		get{return guiRect;}
	}

	public string Content{
		get{return content;}
	}
	
	public int Size{
		get{return size;}
	}
	
	public bool Label{
		get{return label;}
	}
	
	public bool Button{
		get{return button;}
	}
	
	public GUIManager.guiHandle ButtonFunction{
		get{return buttonFunction;}
	}

	
	/// <summary>
	/// GUIManager.updateGUI calls this to change the shown text; the rect, size, flags and callback
	/// stay as constructed.
	/// </summary>
	public void setContent(string _content){
		content = _content;
	}
}
