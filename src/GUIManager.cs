/*
 * Keeps a shared list of GUI objects and draws each one as a label or a button on every GUI pass.
 * All objects share one skin, so its font size is set again before each draw. A button runs its
 * stored function when clicked, and updateGUI rewrites an object's text in place.
 */
using System;
using System.Runtime;
using System.Collections.Generic;
using UnityEngine;

public class GUIManager{
	public delegate void guiHandle();
	private static GUISkin skin = (GUISkin) ScriptableObject.CreateInstance(typeof(GUISkin));
	public static List<GUIObject> guiObjects = new List<GUIObject>();
	
	public static List<GUIObject> GuiObjects{
		get{return guiObjects;}
	}
	
	public static void addGUIObject(GUIObject _guiObject){
		guiObjects.Add(_guiObject);
	}

	public static void removeGUIObject(GUIObject _guiObject){
		guiObjects.Remove(_guiObject);
	}
	
	public static void draw(){
		foreach(GUIObject _guiObject in guiObjects){
			// Label wins when both flags are set; an object with neither flag is not drawn.
			if(_guiObject.Label){
				drawLabel(_guiObject);
			}else if(_guiObject.Button){
				drawButton(_guiObject);
			}
		}
	}
	
	private static void drawLabel(GUIObject _guiLabel){
		skin.label.fontSize = _guiLabel.Size;
		skin.label.font =  Resources.Load("Materials/GUI/DANCINGD", typeof(Font)) as Font;
		skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.Label(_guiLabel.GuiRect, _guiLabel.Content, new GUIStyle(skin.label));
	}
	
	private static void drawButton(GUIObject _guiButton){
		skin.button.fontSize = _guiButton.Size;
		if(GUI.Button(_guiButton.GuiRect, _guiButton.Content, new GUIStyle(skin.button))){
			_guiButton.ButtonFunction();
		}
	}
	
	public static void updateGUI(GUIObject _gui, string _content){
		// An object that is not in the list gives index -1, and the indexer then throws.
		int index = guiObjects.IndexOf(_gui);
		guiObjects[index].setContent(_content);
	}
}
