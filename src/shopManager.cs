/*
 * Runs the hat shop panel each frame while LockHats.instance.goToShop is set. It shows the panel,
 * prices the hat selected in CharacterManager, greys the buy button when CurrencyManager cannot
 * cover the price, and handles clicks on close and buy. A successful buy unlocks either a numbered
 * hat or a character's special hat, deducts the price, and starts a minus-money label that floats
 * up until hidden. Sounds are requested through flags and played at the end of the same Update by
 * audioManager. buyButton, priceText, minusMoney and settingsMenu are not looked up here and must
 * be set in the inspector.
 */
using UnityEngine;

public class ShopManager : MonoBehaviour {

	//GUI camera where you watch the game
	public Camera guiCamera;
	//Collider for the buttons to be able to click
	RaycastHit hit;

	
	[Header ("Title")]
	public GameObject title;
	//Background and handler for shop GUI
	[Header ("SHOP")]
	public GameObject shopBG;
	public GameObject buyButton;
	public GameObject closeButton;
	public GameObject thankYouText;
	public tk2dTextMesh priceText;
	//Open settings menu
	[Header ("Settings Menu")]
	public GameObject settingsMenu;
	//Scrolling money GUI
	[Header ("Money GUI")]
	public GameObject minusMoney;
	//Audio for scrolling money (use only once)
	[Header ("Audio")]
	public AudioClip audioBuy;
	public AudioClip audioNoMoney;
	private bool playAudioBuy = false;
	private bool playAudioNoMoney = false;
	//Prevent repeating sounds
	private int playOnce = 0;
	//Collider
	private Collider buyButtonCollider = null;
	private Collider closeButtonCollider = null;

	//Toggle
	private bool tolakMoney = false;

	//The prices!
	private int hatPrice = 0;

	/// <summary>
	/// GameObject.Find only returns active objects, so the shop panel, close button and thank-you
	/// text must be active when Start runs; they are then hidden, and the panel is placed at z -2.
	/// </summary>
	void Start () {
		//Find the objects
		shopBG = GameObject.Find ("shopBG");
		closeButton = GameObject.Find ("Shop Close Button");
		thankYouText = GameObject.Find ("Thank You Text");
		guiCamera = GameObject.Find ("Gui Camera").GetComponent<Camera> ();

		title = GameObject.Find ("Title Character Select");

		thankYouText.SetActive (false);
		shopBG.SetActive (false);
		shopBG.transform.localPosition = new Vector3 (0.0f, 0.0f, -2.0f);
		//Colliders
		buyButtonCollider = buyButton.GetComponent<Collider> ();
		closeButtonCollider = closeButton.GetComponent<Collider> ();

	}
	
	void Update () {
		if (tolakMoney){
			minusMoney.SetActive(true);
			// The label rises 0.5 units per second, e.g. from y 0 it passes 0.3 after about 0.6 s,
			// then it is hidden and the flag cleared.
			if (minusMoney.transform.localPosition.y < 0.3f){
				minusMoney.transform.localPosition = new Vector3 (minusMoney.transform.localPosition.x, minusMoney.transform.localPosition.y + 0.5f * Time.deltaTime, minusMoney.transform.localPosition.z);
			}
			else{
				minusMoney.SetActive(false);
				tolakMoney = false;
			}

		}

		// The price is recomputed every frame, even while the shop is closed.
		setHatPrice ();

		if (LockHats.instance.goToShop) {
			//Activate shop
			shopBG.SetActive (true);
			title.SetActive (false);


			priceText.text = "Buy for " + hatPrice.ToString() + " G";
			//Set color of button to 100% alpha
			if (CurrencyManager.instance.currentAmount >= hatPrice){
				buyButton.GetComponent<tk2dSprite>().color = new Color32 (255,255,255,255);
			}
			else{
				buyButton.GetComponent<tk2dSprite>().color = new Color32 (111,111,111,255);
			}		

			if (closeButton.activeInHierarchy) 
			{
				//Back/close button for left-hand side (middle column, upper row)
				if (Input.GetMouseButtonUp (0)) {
					// One ray from the release frame is tested against both close and buy.
					Ray ray = guiCamera.ScreenPointToRay (Input.mousePosition);				
					if (closeButtonCollider.Raycast (ray, out hit, 100.0f))  
					{
						// Closing while the selected regular or special hat is still locked shows
						// the character screen's buy-now button again and hides the thank-you
						// text.
						if(LockHats.instance.checkIfHatIsLocked (CharacterManager.instance.switchHats))
						{
							CharacterManager.instance.buyNowButton.SetActive(true);
							thankYouText.SetActive(false);
						}
						if (LockHats.instance.checkIfSpecialHatIsLocked(PlayerPrefs.GetString ("characterName")))
						{
							CharacterManager.instance.buyNowButton.SetActive(true);
							thankYouText.SetActive(false);
						}
						// Clearing goToShop sends the next frame to the else branch, which hides
						// the panel; buy is re-shown for the next visit.
						LockHats.instance.goToShop = false;
						buyButton.SetActive (true);
					}
				
				
					//Buy button for left-hand side (middle column, lower row)
					if (buyButtonCollider.Raycast (ray, out hit, 100.0f))  
					{
						// E.g. a balance of 150 buys a 100 G hat but not a 200 G one; a shortfall
						// only queues the no-money sound.
						if (CurrencyManager.instance.currentAmount >= hatPrice){
						//Play audio
						playAudioBuy = true;
						
						// The hat is unlocked before the money is taken and the display refreshed.
						determineWhichHats ();
					
						//Reduce the money
						CurrencyManager.instance.reduceMoney (hatPrice);

						minusMoney.GetComponent<tk2dTextMesh>().text = hatPrice.ToString();
						//Scroll money OFF
						tolakMoney = true;
						
						CurrencyManager.instance.updateMoney ();
						
						// After a purchase, the thank-you text replaces the buy button until close
						// brings it back.
						buyButton.SetActive(false);
						thankYouText.SetActive(true);
						}
						else{
						playAudioNoMoney = true;
						}
					}
			
				}
			}
		}
		else {
			shopBG.SetActive (false);
			// The title comes back only when the menu state is CharSelect.
			if (SwitchMenuManager.changeMenu == "CharSelect")
			{
				title.SetActive (true);
			}
		}



		//Handling audios
		audioManager ();

		// While settings is open, both shop colliders are turned off so clicks cannot reach them.
		if (shopBG.activeInHierarchy) {
			//Open settings menu
			if(settingsMenu.activeInHierarchy){
				//Turn buttons off
				closeButtonCollider.enabled = false;
				buyButtonCollider.enabled = false;
			}
			else {
				closeButtonCollider.enabled = true;
				buyButtonCollider.enabled = true;
			}
		}
	}


	void setHatPrice(){
		//Hat Price
		if (CharacterManager.instance.switchHats > 0 && CharacterManager.instance.switchHats <= 5) {
			hatPrice = 100;	
		} else if (CharacterManager.instance.switchHats > 5 && CharacterManager.instance.switchHats <= 10) {
			hatPrice = 200;
		} else if (CharacterManager.instance.switchHats > 10 && CharacterManager.instance.switchHats <= 20) {
			hatPrice = 350;
		}
		else if (CharacterManager.instance.switchHats == 21){
			hatPrice = 500;
		}
	}

	void audioManager(){
		//Audio tolak
		if (playAudioNoMoney) {
			// Each flag is cleared before playing, so each request plays its sound once.
			playAudioNoMoney = false;
			//Play audio
			SoundManager.instance.PlaySingle (audioNoMoney);
		}
		if (playAudioBuy) {
			playAudioBuy = false;
			//Play audio
			SoundManager.instance.PlaySingle (audioBuy);
		}
	}

	void determineWhichHats(){
		// Index 21 is the special hat, unlocked per character: indexes 0–3 pick the name, and any
		// other index matches no case.
		if (CharacterManager.instance.switchHats == 21) {
			string characterName = string.Empty;
			
			switch(CharacterManager.instance.switchCharacter)
			{
			case 0 : characterName = "DA"; break;
			case 1 : characterName = "DU"; break;
			case 2 : characterName = "DI"; break;
			case 3 : characterName = "DO"; break;
			}
			LockHats.instance.UnlockSpecialHats (characterName);
		} else {
			//Which hat to unlock??
			LockHats.instance.UnlockHats (CharacterManager.instance.switchHats);
		}
	}
}
