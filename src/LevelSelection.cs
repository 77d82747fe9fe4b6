/*
 * Disables each level button whose index plus 2 exceeds the saved levelAt, which defaults to 2;
 * with levelAt 3, buttons 0 and 1 stay usable.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
	private void Start()
	{
		int levelAt = PlayerPrefs.GetInt("levelAt", 2);
		for (int i = 0; i < this.lvlButtons.Length; i++)
		{
			if (i + 2 > levelAt)
			{
				this.lvlButtons[i].interactable = false;
			}
		}
	}

	private void Update()
	{
	}

	public Button[] lvlButtons;
}
