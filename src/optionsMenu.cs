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
	
	private GUIText[][] screens {
		get { return new GUIText[][] { mainItems, optionsItems, creditsItems, hintsItems }; }
	}
	
	public void  ChangeState ( int newState  ){
		PlayerPrefs.SetInt("globalOptionState",newState);
		PlayerPrefs.SetInt("globalOptionItem",1);
		HideItems();
		foreach(GUIText item in screens[newState - 1]){
			item.enabled = true;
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
