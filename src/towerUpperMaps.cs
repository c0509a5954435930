/*
 * Tracks which parts of the tower's upper map have been seen, keyed by level name. ProcessMap
 * saves a flag for the current level, places the marker there, and then enables every map piece
 * whose flag is saved. HideMaps turns all pieces and the marker off again.
 */
using System;
using UnityEngine;
[Serializable]
public class towerUpperMaps : MonoBehaviour
{
	public GameObject[] towerMapPieces;
	public GUITexture mapMarker;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void ProcessMap()
	{
		// Levels not listed here change nothing. Each listed level saves a flag whose number is
		// one more than the piece index ShowLighthouseMap enables for it; for example,
		// TowerUpperLuck saves flag 8 and lights piece 7.
		switch (Application.loadedLevelName)
		{
			case "TowerStaircase":
				PlayerPrefs.SetInt("globalTowerUpperMap1", 1);
				ShowMarker(-205, -235);
				ShowLighthouseMap();
				break;

			case "TowerUpperHub":
				PlayerPrefs.SetInt("globalTowerUpperMap2", 1);
				ShowMarker(-205, -150);
				ShowLighthouseMap();
				break;

			case "TowerUpperLabour":
				PlayerPrefs.SetInt("globalTowerUpperMap3", 1);
				ShowMarker(-205, -60);
				ShowLighthouseMap();
				break;

			case "TowerUpperMood1":
				PlayerPrefs.SetInt("globalTowerUpperMap4", 1);
				ShowMarker(-300, -180);
				ShowLighthouseMap();
				break;

			case "TowerUpperSkill":
				PlayerPrefs.SetInt("globalTowerUpperMap5", 1);
				ShowMarker(-300, -140);
				ShowLighthouseMap();
				break;

			case "TowerUpperMood2":
				PlayerPrefs.SetInt("globalTowerUpperMap6", 1);
				ShowMarker(-110, -180);
				ShowLighthouseMap();
				break;

			case "TowerUpperLogic":
				PlayerPrefs.SetInt("globalTowerUpperMap7", 1);
				ShowMarker(-110, -140);
				ShowLighthouseMap();
				break;

			case "TowerUpperLuck":
				PlayerPrefs.SetInt("globalTowerUpperMap8", 1);
				ShowMarker(-110, -100);
				ShowLighthouseMap();
				break;
		}
	}

	public virtual void HideMaps()
	{
		// Hides every piece regardless of saved flags; the next ProcessMap call shows the saved
		// ones again.
		foreach (GameObject map in towerMapPieces)
		{
			map.guiTexture.enabled = false;
		}

		mapMarker.guiTexture.enabled = false;
	}

	public virtual void ShowMarker(float xVal, float yVal)
	{
		mapMarker.guiTexture.enabled = true;
		// The marker is drawn 18 by 16 pixels, with its corner at the given inset offset.
		mapMarker.guiTexture.pixelInset = new Rect(xVal, yVal, 18, 16);
	}

	public virtual void ShowLighthouseMap()
	{
		// Pieces are only ever enabled here, never disabled, so pieces seen in earlier levels stay
		// visible beside the current one. GetInt returns 0 for unset keys, which leaves those
		// pieces as they are.
		if (PlayerPrefs.GetInt("globalTowerUpperMap1") == 1)
		{
			towerMapPieces[0].guiTexture.enabled = true;
		}

		if (PlayerPrefs.GetInt("globalTowerUpperMap2") == 1)
		{
			towerMapPieces[1].guiTexture.enabled = true;
		}

		if (PlayerPrefs.GetInt("globalTowerUpperMap3") == 1)
		{
			towerMapPieces[2].guiTexture.enabled = true;
		}

		if (PlayerPrefs.GetInt("globalTowerUpperMap4") == 1)
		{
			towerMapPieces[3].guiTexture.enabled = true;
		}

		if (PlayerPrefs.GetInt("globalTowerUpperMap5") == 1)
		{
			towerMapPieces[4].guiTexture.enabled = true;
		}

		if (PlayerPrefs.GetInt("globalTowerUpperMap6") == 1)
		{
			towerMapPieces[5].guiTexture.enabled = true;
		}

		if (PlayerPrefs.GetInt("globalTowerUpperMap7") == 1)
		{
			towerMapPieces[6].guiTexture.enabled = true;
		}

		if (PlayerPrefs.GetInt("globalTowerUpperMap8") == 1)
		{
			towerMapPieces[7].guiTexture.enabled = true;
		}
	}

	public virtual void Main()
	{
	}
}
