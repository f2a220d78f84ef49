/*
 * Holds an unlocked flag for each unlockable. Awake reads each flag from appstore.product_bought,
 * Buy stores appstore.buy_product's result, and DoPurchase buys index 1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Unlockable
{
	public string productId;
	public string name;
	public bool unlocked;
}

[System.Serializable]
public class dlcmanager : MonoBehaviour
{
	// 1: full version of the lite edition, 2: warehouse, 3: playground.
	public Unlockable[] unlockables;

	public void Awake()
	{
		foreach (Unlockable unlockable in unlockables)
			unlockable.unlocked = appstore.product_bought(unlockable.productId);
	}

	public void Buy(int index)
	{
		unlockables[index].unlocked = appstore.buy_product(unlockables[index].productId);
	}

	public void DoPurchase()
	{
		Buy(1);
	}
}
