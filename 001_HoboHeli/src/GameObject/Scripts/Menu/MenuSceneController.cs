/*
 * Sets up the menu's helicopter and scenario choices and changes them on request. Start runs once:
 * it sets userOs, waits 0.1 s, copies the store manager's unlock flags into PlayerPrefs, then
 * reads the saved Heli and Scenario and spawns the matching model and labels. The select buttons
 * call ChangeHeli and ChangeScenario, which step these values, save them and pass them to
 * tvScreen.
 */
using System.Collections;

[System.Serializable]
public class MenuSceneController
	: UnityEngine.MonoBehaviour
{
	public bool gold;
	public bool isLite;
	public bool debug;
	public UnityEngine.GameObject regHeli;
	public UnityEngine.GameObject proHeli;
	public int heli;
	public UnityEngine.GameObject displayHeli;
	public TvScreenController tvScreen;
	public int scenario;
	public int purchasedSomething;
	public int scenarioNumber;
	public UnityEngine.Material pale;
	public UnityEngine.Material paleDietroMat;
	public UnityEngine.GUIText scenarioTextDisplay;
	public UnityEngine.GUIText heliTextDisplay;
	public float userOs;
	public dlcmanager storeManager;
	public bool level1;
	public bool level2;
	public bool level3;
	public UnityEngine.GameObject nextTrackButton;
	public UnityEngine.GameObject previousTrackButton;
	public bool wifi;
	
	public IEnumerator Start()
	{
		if (!UnityEngine.Application.isEditor && appstore.check_wifi() == 0) {
			wifi = true;
		}
		if (!gold) {
			// With debug set, userOs is 3.2, so the below-3 branch never runs.
			if (!debug) {
				userOs = appstore.device_version();
			}
			else {
				userOs = 3.2f;
			}
			// Below 3, scenarios 2 and 3 are locked and Regular is set to 2, though a non-lite run
			// later rewrites Regular as 1.
			if (userOs < 3) {
				SetupOs2();
				UnityEngine.PlayerPrefs.SetInt("Regular", 2);
			}
		}
		else if (gold) {
			// The store flags below still override these keys: for example, with level2 false,
			// Scenario2 goes back to 0.
			UnityEngine.PlayerPrefs.SetInt("isGold", 1);
			UnityEngine.PlayerPrefs.SetInt("LiteUnlocked", 1);
			UnityEngine.PlayerPrefs.SetInt("LiteActive", 0);
			UnityEngine.PlayerPrefs.SetInt("PurchasedSomething", 1);
			UnityEngine.PlayerPrefs.SetInt("Scenario2", 1);
			UnityEngine.PlayerPrefs.SetInt("Scenario3", 1);
			userOs = 2;
		}
		UnityEngine.PlayerPrefs.SetFloat("UserOs", userOs);
		yield return new UnityEngine.WaitForSeconds(0.1f);
		level1 = storeManager.unlockables[1].unlocked;
		level2 = storeManager.unlockables[2].unlocked;
		level3 = storeManager.unlockables[3].unlocked;
		if (level1) {
			UnityEngine.PlayerPrefs.SetInt("LiteUnlocked", 1);
			isLite = false;
		}
		// PurchasedSomething ends as 1 when either level2 or level3 is set, because the level3
		// branch runs after level2's else and can put it back to 1.
		if (level2) {
			UnityEngine.PlayerPrefs.SetInt("Scenario2", 1);
			UnityEngine.PlayerPrefs.SetInt("PurchasedSomething", 1);
		}
		else {
			UnityEngine.PlayerPrefs.SetInt("Scenario2", 0);
			UnityEngine.PlayerPrefs.SetInt("PurchasedSomething", 0);
		}
		if (level3) {
			UnityEngine.PlayerPrefs.SetInt("Scenario3", 1);
			UnityEngine.PlayerPrefs.SetInt("PurchasedSomething", 1);
		}
		else {
			UnityEngine.PlayerPrefs.SetInt("Scenario3", 0);
		}
		purchasedSomething = UnityEngine.PlayerPrefs.GetInt("PurchasedSomething");
		// Lite mode moves both track buttons to y = 5 and fixes the scenario at 1.
		if (isLite) {
			UnityEngine.PlayerPrefs.SetInt("LiteActive", 1);
			UnityEngine.Vector3 nextPosition = nextTrackButton.transform.position;
			nextPosition.y = 5;
			nextTrackButton.transform.position = nextPosition;
			UnityEngine.Vector3 previousPosition = previousTrackButton.transform.position;
			previousPosition.y = 5;
			previousTrackButton.transform.position = previousPosition;
			UnityEngine.PlayerPrefs.SetInt("Scenario", 1);
		}
		else {
			UnityEngine.PlayerPrefs.SetInt("LiteActive", 0);
			UnityEngine.PlayerPrefs.SetInt("Regular", 1);
		}
		// This is the wrap limit for ChangeScenario: with Scenario2 at 1 and Scenario3 at 0 it
		// gives 2.
		scenarioNumber = checked(1 + UnityEngine.PlayerPrefs.GetInt("Scenario2") + UnityEngine.PlayerPrefs.GetInt("Scenario3"));
		pale.color = new UnityEngine.Color(255, 255, 255, 0);
		paleDietroMat.color = new UnityEngine.Color(255, 255, 255, 0);
		if (UnityEngine.PlayerPrefs.GetInt("Heli") == 0) {
			UnityEngine.PlayerPrefs.SetInt("Heli", 1);
		}
		if (UnityEngine.PlayerPrefs.GetInt("Scenario") == 0) {
			UnityEngine.PlayerPrefs.SetInt("Scenario", 1);
		}
		scenario = UnityEngine.PlayerPrefs.GetInt("Scenario");
		heli = UnityEngine.PlayerPrefs.GetInt("Heli");
		// Only 1 and 2 spawn a model; any other value leaves displayHeli unset and the label
		// unchanged.
		if (heli == 1) {
			displayHeli = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(regHeli);
			heliTextDisplay.text = "3CH - BEGINNER";
		}
		if (heli == 2) {
			displayHeli = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(proHeli);
			heliTextDisplay.text = "   4CH - PRO";
		}
		if (scenario == 1) {
			scenarioTextDisplay.text = "HOUSE";
		}
		if (scenario == 2) {
			scenarioTextDisplay.text = "WAREHOUSE";
		}
		if (scenario == 3) {
			scenarioTextDisplay.text = "PLAYGROUND";
		}
	}
	
	public void Update()
	{
	}
	
	public void ChangeHeli()
	{
		// This cycles 1, 2, 1, and the old model is destroyed before the new one spawns.
		heli = checked(heli + 1);
		if (heli > 2) {
			heli = 1;
		}
		UnityEngine.PlayerPrefs.SetInt("Heli", heli);
		UnityEngine.Object.Destroy(displayHeli);
		tvScreen.ChangeHeli();
		if (heli == 1) {
			displayHeli = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(regHeli);
			heliTextDisplay.text = "3CH - BEGINNER";
		}
		if (heli == 2) {
			displayHeli = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(proHeli);
			heliTextDisplay.text = "    4CH - PRO";
		}
	}
	
	public void ChangeScenario()
	{
		// This steps forward and wraps to 1 past scenarioNumber. With only Scenario3 unlocked,
		// scenarioNumber is 2: from 1 the value becomes 2, Scenario2 is 0 and Scenario3 is set, so
		// it jumps to 3. The next press gives 4, which exceeds 2 and wraps to 1.
		scenario = checked(scenario + 1);
		if (scenario > scenarioNumber) {
			scenario = 1;
			SetScenario1();
		}
		else if (scenario == 2 && UnityEngine.PlayerPrefs.GetInt("Scenario2") > 0) {
			SetScenario2();
		}
		else if (UnityEngine.PlayerPrefs.GetInt("Scenario3") > 0) {
			scenario = 3;
			SetScenario3();
		}
		else if (scenario == 3 && UnityEngine.PlayerPrefs.GetInt("Scenario3") > 0) {
			SetScenario3();
		}
	}
	
	/// <summary>
	/// Each SetScenario method saves the scenario field as it stands, so callers set it first, and
	/// tvScreen gets the fixed number.
	/// </summary>
	public void SetScenario1()
	{
		UnityEngine.PlayerPrefs.SetInt("Scenario", scenario);
		scenarioTextDisplay.text = "HOUSE";
		tvScreen.chosenScenario = 1;
		tvScreen.ChangeScenario();
	}
	
	public void SetScenario2()
	{
		UnityEngine.PlayerPrefs.SetInt("Scenario", scenario);
		scenarioTextDisplay.text = "WAREHOUSE";
		tvScreen.chosenScenario = 2;
		tvScreen.ChangeScenario();
	}
	
	public void SetScenario3()
	{
		UnityEngine.PlayerPrefs.SetInt("Scenario", scenario);
		scenarioTextDisplay.text = "PLAYGROUND";
		tvScreen.chosenScenario = 3;
		tvScreen.ChangeScenario();
	}
	
	public void SetupOs2()
	{
		UnityEngine.PlayerPrefs.SetInt("Scenario", 1);
		UnityEngine.PlayerPrefs.SetInt("Scenario2", 0);
		UnityEngine.PlayerPrefs.SetInt("PurchasedSomething", 0);
		UnityEngine.PlayerPrefs.SetInt("Scenario3", 0);
	}
	
	public void Main()
	{
	}
}
