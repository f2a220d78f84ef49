/*
 * Pages through the store's unlockables that have a product id, showing each name, and buys the
 * one that is shown.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StoreSceneController : MonoBehaviour
{
	public dlcmanager storeManager;
	public GUIText nameText;
	int shown = -1;

	public void Start()
	{
		Next();
	}

	public void Previous()
	{
		Show(-1);
	}

	public void Next()
	{
		Show(1);
	}

	public void Purchase()
	{
		if (shown >= 0) storeManager.Buy(shown);
	}

	// Shows the next unlockable for sale (one with a product id) in the given direction.
	void Show(int direction)
	{
		int count = storeManager.unlockables.Length;
		for (int step = 1; step <= count; step++) {
			// Wraps both ways: shown 0, direction -1 and count 3 give 2. If no item has a product
			// id, shown stays -1 and Purchase does nothing.
			int index = ((shown + direction * step) % count + count) % count;
			if (!string.IsNullOrEmpty(storeManager.unlockables[index].productId)) {
				shown = index;
				nameText.text = storeManager.unlockables[index].name;
				return;
			}
		}
	}
}
