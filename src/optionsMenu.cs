using System;
using UnityEngine;

/// <summary>
/// The in-game menu on "Options", the optionsParent of every entry. State 1 is the main menu, 2
/// the options, 3 the credits and 4 the hints; only the current screen's entries are shown. An
/// entry on several screens, such as Back, is listed in each.
/// </summary>
[Serializable]
public class optionsMenu : MonoBehaviour {
	public GUIText[] mainItems;
	public GUIText[] optionsItems;
	public GUIText[] creditsItems;
	public GUIText[] hintsItems;
	
	private GUIText[] nextItems;
	
	private GUIText[][] screens {
		get { return new GUIText[][] { mainItems, optionsItems, creditsItems, hintsItems }; }
	}
	
	public void  Update (){
		if(Input.GetKeyDown("escape")){
			ShowOptions();
		}
	}
	
	/// <summary>
	/// The new screen's entries are shown once this frame's Updates are done, so that the Jump
	/// press that changed the screen is not taken again by the new screen's selected entry.
	/// </summary>
	public void  ChangeState ( int newState  ){
		PlayerPrefs.SetInt("globalOptionState",newState);
		PlayerPrefs.SetInt("globalOptionItem",1);
		HideItems();
		nextItems = screens[newState - 1];
	}
	
	public void  LateUpdate (){
		if(nextItems != null){
			foreach(GUIText item in nextItems){
				item.enabled = true;
			}
			nextItems = null;
		}
	}
	
	/// <summary>
	/// Opens the main menu with the cursor free; in the tower rooms towerUpperMaps on this object
	/// shows the map.
	/// </summary>
	public void  ShowOptions (){
		Screen.lockCursor = false;
		Screen.showCursor = true;
		ChangeState(1);
		gameObject.SendMessage("ProcessMap",SendMessageOptions.DontRequireReceiver);
	}
	
	public void  HideScreen (){
		HideItems();
		Screen.lockCursor = true;
		Screen.showCursor = false;
		gameObject.SendMessage("HideMaps",SendMessageOptions.DontRequireReceiver);
	}
	
	public void  HideItems (){
		foreach(GUIText[] screen in screens){
			foreach(GUIText item in screen){
				item.enabled = false;
			}
		}
	}
}
