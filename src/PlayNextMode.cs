/*
 * On the podium screen, a click on the badge starts a one-second delay, after which the badge's
 * current sprite name picks the next event. That choice is stored as the gameMode preference,
 * recorded in MainMenuManager.lastLevelLoaded, and the matching scene is loaded. Awake looks up
 * the GuiCamera-tagged camera, Billboard_Podium, Badge and dummyBadge, so all of them must exist
 * when it runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayNextMode : MonoBehaviour {

    [Header("Camera & Input")]
	public Camera inputCam;	
		
	private Ray ray;
	private RaycastHit hit;
    
    [Header("Billboard")]
	public GameObject billboard;
	public tk2dSprite badge;
	
	private Collider badgeCollider;

	[Header("AdMob")]
    public bool isBanner;
	public float fTimer;

    void Awake()
    {
		// Nothing in this class sets isBanner back to false, so once set it stays latched.
		isBanner = false;
		fTimer = 0f;		
		
		inputCam = GameObject.FindGameObjectWithTag("GuiCamera").GetComponent<Camera>();
		
        billboard = GameObject.Find("Billboard_Podium");
		
		badge = GameObject.Find("Badge").GetComponent<tk2dSprite>();
		// Clicks are tested against the collider on dummyBadge, not against the Badge sprite
		// itself.
		badgeCollider = GameObject.Find("dummyBadge").GetComponent<Collider>();
    }
	
	void Update () {
		
		if (billboard.activeInHierarchy)
		{	
			ray = inputCam.ScreenPointToRay(Input.mousePosition);
			
			if (Input.GetMouseButtonDown(0)) {
				// Only a hit within 100 units along the ray counts.
				if(badgeCollider.Raycast(ray, out hit, 100f))
				{
					isBanner = true;	
				}
			}	
			
			if (isBanner)
			{
				fTimer += Time.deltaTime;
				
				// At 60 fps each frame adds about 0.0167, so the scene loads after roughly 61
				// frames.
				if (fTimer > 1f)
				{
					
					// If the sprite name matches no case, nothing loads and this check repeats
					// every frame.
					switch (badge.CurrentSprite.name)
					{
						// Hurdles and swimming leave fromMenu unchanged, unlike the events below.
						case "3. 110m Hurdles_1":
							PlayerPrefs.SetString("gameMode", "hurdle");
							MainMenuManager.lastLevelLoaded = 4;
							SceneManager.LoadScene("4_Hurdle100m");
						break;
						
						case "5. 50m Swimming_1":
							PlayerPrefs.SetString("gameMode", "swimming");
							MainMenuManager.lastLevelLoaded = 5;
							SceneManager.LoadScene("5_Swimming50m");
						break;
						
						case "7. Javelin_1":
							PlayerPrefs.SetString("gameMode", "javelin");
							// The round-based events set fromMenu to true before loading, so
							// they start again at round one.
							PlayerPrefs.SetString("fromMenu", "true");
							MainMenuManager.lastLevelLoaded = 6;
							SceneManager.LoadScene("6_Javelin");
						break;
						
						case "9. Archery_1":
							PlayerPrefs.SetString("gameMode", "archery");
							PlayerPrefs.SetString("fromMenu", "true");
							MainMenuManager.lastLevelLoaded = 7;
							SceneManager.LoadScene("7_Archery");
						break;
						
						case "11. Weightlighting_1":
							PlayerPrefs.SetString("gameMode", "weightLifting");
							PlayerPrefs.SetString("fromMenu", "true");
							MainMenuManager.lastLevelLoaded = 8;
							SceneManager.LoadScene("8_Weightlifting");
						break;
						
						case "13. Hammer Trow_1":
							PlayerPrefs.SetString("gameMode", "hammerThrow");
							PlayerPrefs.SetString("fromMenu", "true");
							MainMenuManager.lastLevelLoaded = 9;
							SceneManager.LoadScene("9_HammerThrow");
						break;
						
						case "15. Long Jump_1":
							PlayerPrefs.SetString("gameMode", "longJump"); 
							PlayerPrefs.SetString("fromMenu", "true");
							MainMenuManager.lastLevelLoaded = 10;
							SceneManager.LoadScene("10_LongJump");
						break;
					}

				}
			}			
						
		}	
		
	}
	
}
