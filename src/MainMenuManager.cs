/*
 * Runs the main menu from a single Update loop. Each frame it first works out which navigation
 * buttons are visible from the shared static menu name SwitchMenuManager.changeMenu. Then, when
 * the left mouse button is released, it casts a ray from the GUI camera and tests it against each
 * button collider in turn. Last, it animates the locked-level message box. Clicks mostly change
 * state held elsewhere (menu page names, character and hat indices, hat lock and shop flags, sound
 * muting); level buttons save a game mode to PlayerPrefs and load a scene by build index once the
 * click sound ends. Start caches every collider that Update tests.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class MainMenuManager : MonoBehaviour {

    /// <summary>
    /// Build index of the last scene started from a level button. Static, so it keeps its value
    /// after this scene is unloaded.
    /// </summary>
    public static int lastLevelLoaded = 0;

	/// <summary>
	/// Shared out target for every collider raycast below. Only whether a cast hits is used, never
	/// the hit details.
	/// </summary>
	public RaycastHit hit;
    public Camera guiCamera;
    public GameObject playButton;
    Collider playButtonCollider;
    public GameObject backButton;
    Collider backButtonCollider;
    public GameObject nextButton;
    Collider nextButtonCollider;

    public GameObject nextCharButton;
    Collider nextCharButtonCollider;
    public GameObject prevCharButton;
    Collider prevCharButtonCollider;
    public GameObject nextHatsButton;
    Collider nextHatsButtonCollider;
    public GameObject prevHatsButton;
    Collider prevHatsButtonCollider;
    public GameObject buyButton;
    Collider buyButtonCollider;
    public GameObject settingsMenu;
    public GameObject settingsButton;
    Collider settingsButtonCollider;
    public GameObject creditsScreen;
    Collider creditsScreenCollider;
    public GameObject settingsCloseButton;
    Collider settingsCloseButtonCollider;
    /// <summary>
    /// Update indexes this array directly from 0 through 7, in this order: sound toggle, music
    /// toggle, two entries that only play a click, two store or social link buttons, a video link
    /// button, and credits. Start reads entries 0 and 1.
    /// </summary>
    public GameObject[] settingsMenuButton;
    /// <summary>
    /// Filled in Start so that index i holds the collider of settingsMenuButton[i].
    /// </summary>
    Collider[] settingsMenuButtonsCollider;
    /// <summary>
    /// Update reads indices 0 through 7. Button i loads scene build index i + 3.
    /// </summary>
    public GameObject[] gameEventButtons;
    Collider[] gameEventButtonsCollider;

    public Vector3 mainMenu;
    public Vector3 cutSceneMenu;
    public Vector3 charSelectMenu;
    public Vector3 gameSelectMenu;

    /// <summary>
    /// True means muted. Because the fields are static, the choice survives leaving and re-entering
    /// this scene, and Start applies it again.
    /// </summary>
    public static bool audioSwitch = false;
    public static bool musicSwitch = false;

    public AudioClip mainThemeMusic;
    public AudioClip creditsThemeMusic;

    public AudioClip playButtonSound;
    public AudioClip settingsButtonSound;
    public AudioClip settingsCloseButtonSound;
    public AudioClip settingsMenuButtonSound;
    public AudioClip charSelectButtonSound;
    public AudioClip changeMenuSound;
    public AudioClip gameEventButtonSound;

    public GameObject goLoading;

    public GameObject MessageBox;
    public tk2dTextMesh MessageText;
    Collider messageBoxCollider;
    /// <summary>
    /// Only the increment in showLockedLevelMessage touches this value.
    /// </summary>
    float messageTimer;
    /// <summary>
    /// Clicks set showMessage and hideMessage as opposite pairs, so at most one of them is true at
    /// a time.
    /// </summary>
    bool showMessage;
    bool hideMessage;

	void Start () {
        // The loading overlay stays hidden until a level button starts a scene load.
        goLoading.SetActive(false);
        SoundManager.instance.PlayMusic(mainThemeMusic);
        
        // Finds the message objects by name, replacing any value set in the inspector.
        // GameObject.Find only returns active objects, so both must be active when Start runs. The
        // box is then centred and hidden.
        MessageBox = GameObject.Find("MessageBox");
        MessageText = GameObject.Find("MessageText").GetComponent<tk2dTextMesh>();
        MessageBox.transform.localPosition = new Vector3(0, 0, 0);
        MessageBox.SetActive(false);

        messageBoxCollider = MessageBox.GetComponent<Collider>();

        playButtonCollider = playButton.GetComponent<Collider>();
        backButtonCollider = backButton.GetComponent<Collider>();
        nextButtonCollider = nextButton.GetComponent<Collider>();
        nextCharButtonCollider = nextCharButton.GetComponent<Collider>();
        prevCharButtonCollider = prevCharButton.GetComponent<Collider>();
        nextHatsButtonCollider = nextHatsButton.GetComponent<Collider>();
        prevHatsButtonCollider = prevHatsButton.GetComponent<Collider>();
        buyButtonCollider = buyButton.GetComponent<Collider>();
        settingsButtonCollider = settingsButton.GetComponent<Collider>();
        settingsCloseButtonCollider = settingsCloseButton.GetComponent<Collider>();
        creditsScreenCollider = creditsScreen.GetComponent<Collider>();

        // Sized from the button arrays so that the same index refers to the same button in both.
        settingsMenuButtonsCollider = new Collider[settingsMenuButton.Length];
        gameEventButtonsCollider = new Collider[gameEventButtons.Length];

        for (int i = 0; i < settingsMenuButton.Length; i++)
        {
            settingsMenuButtonsCollider[i] = settingsMenuButton[i].GetComponent<Collider>();
        }

        for (int j = 0; j < gameEventButtons.Length; j++)
        {
            gameEventButtonsCollider[j] = gameEventButtons[j].GetComponent<Collider>();
        }
        
        // Re-applies mute states kept in the static flags. These are the same sprite names and
        // MuteAudio commands the toggles in Update use.
        if (audioSwitch == true)
        {
            SoundManager.instance.MuteAudio("audioPause");
            settingsMenuButton[0].GetComponent<tk2dSprite>().SetSprite("SettingsMenu_SoundOff");
        }

        if (musicSwitch == true)
        {
            SoundManager.instance.MuteAudio("musicPause");
            settingsMenuButton[1].GetComponent<tk2dSprite>().SetSprite("SettingsMenu_MusicOff");
        }

        // On returning with GameSelect as the current menu, back is shown and next is hidden
        // straight away.
        if (SwitchMenuManager.changeMenu == "GameSelect")
        {
            backButton.SetActive(true);
            nextButton.SetActive(false);
        }
	}

    void Update()
    {
        // Runs before click handling. A menu change made by a click in this frame is reflected in
        // button visibility on the next frame.
        navigationButtonsManager();
        if (Input.GetMouseButtonUp(0))
        {
            // Every check below is a separate if rather than an else-if. One release is tested
            // against all the colliders, and each one the ray meets within 100 units reacts.
            Ray ray = guiCamera.ScreenPointToRay(Input.mousePosition);
            if (playButtonCollider.Raycast(ray, out hit, 100.0f))
            {
                
                // Moving into CharSelect resets CharacterManager.doOnce to 0, as every path into
                // CharSelect in this method does.
                SwitchMenuManager.changeMenu = "CharSelect";
                CharacterManager.instance.doOnce = 0;
                SoundManager.instance.PlaySingle(playButtonSound);

                playButton.SetActive(false);
                backButton.SetActive(true);
                nextButton.SetActive(true);

            }

            if (backButtonCollider.Raycast(ray, out hit, 100.0f))
            {
                // Back returns to whatever page SwitchMenuManager reports as previous.
                SwitchMenuManager.changeMenu = SwitchMenuManager.instance.previousPage;
                SoundManager.instance.PlaySingle(changeMenuSound);
                if (SwitchMenuManager.changeMenu == "CharSelect")
                {
                    CharacterManager.instance.doOnce = 0;
                }
            }

            if (nextButtonCollider.Raycast(ray, out hit, 100.0f))
            {
                // When leaving character select, a visible buy button means the displayed hat is
                // locked. In that case the hat prompt flag is set instead, changeMenu stays
                // CharSelect, and the GameSelect branch below does not run. Otherwise the chosen
                // hat index is saved under "wearingHat" as the page changes.
                if (SwitchMenuManager.instance.nextPage == "GameSelect")
                {
                    if(buyButton.activeInHierarchy)
                    {
                        LockHats.instance.showHatPrompt = true;
                    }
                    else
                    {
                        SwitchMenuManager.changeMenu = SwitchMenuManager.instance.nextPage;
                        SoundManager.instance.PlaySingle(changeMenuSound);
                        PlayerPrefs.SetInt("wearingHat", CharacterManager.instance.switchHats);
                    }
                }
                else
                {
                    SwitchMenuManager.changeMenu = SwitchMenuManager.instance.nextPage;
                    SoundManager.instance.PlaySingle(changeMenuSound);
                }

                if (SwitchMenuManager.changeMenu == "CharSelect")
                {
                    CharacterManager.instance.doOnce = 0;
                }

                if (SwitchMenuManager.changeMenu == "GameSelect")
                {
                    nextButton.SetActive(false);
                    backButton.SetActive(true);
                }
                
            }

            // Character, hat and buy controls respond only while SwitchMenuManager reports
            // character select as active.
            if (SwitchMenuManager.charSelectIsActive == true)
            {
                if (nextCharButtonCollider.Raycast(ray, out hit, 100.0f))
                {
                    // Cycles through four characters. For example, 3 + 1 = 4, and 4 % 4 = 0. Any
                    // character change resets the hat index to -1 before changeHats runs.
                    CharacterManager.instance.switchCharacter = (CharacterManager.instance.switchCharacter + 1)% 4; 
                    CharacterManager.instance.ChangeCharacter();
                    CharacterManager.instance.doOnce = 0;
                    CharacterManager.instance.switchHats = -1;
                    CharacterManager.instance.changeHats();
                    SoundManager.instance.PlaySingle(charSelectButtonSound);
                }

                if (prevCharButtonCollider.Raycast(ray, out hit, 100.0f))
                {
                    // Adding 3 instead of subtracting 1 keeps the result non-negative, because C#
                    // % takes the sign of its left operand. From 0, (0 + 3) % 4 = 3, whereas (0 -
                    // 1) % 4 would be -1.
                    CharacterManager.instance.switchCharacter = (CharacterManager.instance.switchCharacter + 3)% 4;
                    CharacterManager.instance.ChangeCharacter();
                    CharacterManager.instance.doOnce = 0;
                    CharacterManager.instance.switchHats = -1;
                    CharacterManager.instance.changeHats();
                    SoundManager.instance.PlaySingle(charSelectButtonSound);
                }

                if (nextHatsButtonCollider.Raycast(ray, out hit, 100.0f))
                {
                    // This method steps the hat index by one in either direction without wrapping
                    // it.
                    CharacterManager.instance.switchHats = CharacterManager.instance.switchHats + 1;
                    CharacterManager.instance.changeHats();
                }
                if (prevHatsButtonCollider.Raycast(ray, out hit, 100.0f))
                {
                    CharacterManager.instance.switchHats = CharacterManager.instance.switchHats - 1;
                    CharacterManager.instance.changeHats();
                }
                // The buy button only reacts while it is active, and a press turns it off as the
                // shop flag is raised.
                if (buyButton.activeInHierarchy && buyButtonCollider.Raycast(ray, out hit, 100.0f))
                {
                    LockHats.instance.goToShop = true;
                    buyButton.SetActive(false);
                }

                // After any release on this screen, the buy button's visibility is recomputed in
                // this order: a pending prompt or shop flag hides it; hat index 21 goes through
                // the special-hat check; every other index goes through the regular hat lock
                // check.
                if(LockHats.instance.showHatPrompt == true || LockHats.instance.goToShop == true)
                {
                    buyButton.SetActive(false);
                }
                else if (CharacterManager.instance.switchHats == 21)
	            {
                    // For index 21 the lock is looked up by a name picked from the character
                    // index. If the character index falls outside 0 to 3, the name stays empty.
                    string hatName = string.Empty;
		            switch (CharacterManager.instance.switchCharacter)
	                {
                        case 0:
                            hatName = "DA";
                            break;
                        case 1:
                            hatName = "DU";
                            break;
                        case 2:
                            hatName = "DI";
                            break;
                        case 3:
                            hatName = "DO";
                            break;
                        default:
                            break;
                    }
                    if(LockHats.instance.checkIfSpecialHatIsLocked(hatName))
                    {
                        buyButton.SetActive(true);
                    }
                    else
                    {
                        buyButton.SetActive(false);
                    }
	            }
                else if (LockHats.instance.checkIfHatIsLocked(CharacterManager.instance.switchHats))
                {
                    buyButton.SetActive(true);
                }
                else
                {
                    buyButton.SetActive(false);
                }
            }


            // Opening settings turns off the colliders of play, back, the settings button itself
            // and, depending on the page, the character arrows or the level buttons. It also hides
            // next and arms the close button. While settings is open on CharSelect,
            // navigationButtonsManager turns off the hat arrow and buy colliders each frame.
            if (settingsButtonCollider.Raycast(ray, out hit, 100.0f))
            {
                
                playButtonCollider.enabled = false;

                if (SwitchMenuManager.charSelectIsActive == true)
                {
                    prevCharButtonCollider.enabled = false;
                    nextCharButtonCollider.enabled = false;
                }

                if (SwitchMenuManager.gameSelectIsActive == true)
                {
                    for (int i = 0; i < gameEventButtons.Length; i++)
                    {
                        gameEventButtonsCollider[i].enabled = false;
                    }
                }

                settingsButtonCollider.enabled = false;
                settingsCloseButtonCollider.enabled = true;
                nextButton.SetActive(false);
                backButtonCollider.enabled = false;
                
                settingsMenu.SetActive(true);
                SoundManager.instance.PlaySingle(settingsButtonSound);
                
            }



            // Closing settings does not show the next button again. navigationButtonsManager shows
            // it again on the next frame when the page is CharSelect.
            if (settingsCloseButtonCollider.Raycast(ray, out hit, 100.0f))
            {
                settingsButtonCollider.enabled = true;
                playButtonCollider.enabled = true;
                backButtonCollider.enabled = true;

                if (SwitchMenuManager.charSelectIsActive == true)
                {
                    prevCharButtonCollider.enabled = true;
                    nextCharButtonCollider.enabled = true;
                }

                if (SwitchMenuManager.gameSelectIsActive == true)
                {
                    for (int i = 0; i < gameEventButtons.Length; i++)
                    {
                        gameEventButtonsCollider[i].enabled = true;
                    }
                }

                settingsCloseButtonCollider.enabled = false;

                settingsMenu.SetActive(false);

                SoundManager.instance.PlaySingle(settingsCloseButtonSound);
            }

            if (settingsMenuButtonsCollider[0].Raycast(ray, out hit, 100.0f))
            {
                // SOUND ON/OFF
                audioSwitch = !audioSwitch;
                SoundManager.instance.PlaySingle(settingsMenuButtonSound);

                if (audioSwitch == true)
                {
                    settingsMenuButton[0].GetComponent<tk2dSprite>().SetSprite("SettingsMenu_SoundOff");
                    SoundManager.instance.MuteAudio("audioPause");
                }
                else if (audioSwitch == false)
                {
                    settingsMenuButton[0].GetComponent<tk2dSprite>().SetSprite("SettingsMenu_SoundOn");
                    SoundManager.instance.MuteAudio("audioPlay");
                }

            }

            if (settingsMenuButtonsCollider[1].Raycast(ray, out hit, 100.0f))
            {
                // MUSIC ON/OFF
                musicSwitch = !musicSwitch;
                SoundManager.instance.PlaySingle(settingsMenuButtonSound);

                if (musicSwitch == true)
                {
                    settingsMenuButton[1].GetComponent<tk2dSprite>().SetSprite("SettingsMenu_MusicOff");
                    SoundManager.instance.MuteAudio("musicPause");
                }
                else if (musicSwitch == false)
                {
                    settingsMenuButton[1].GetComponent<tk2dSprite>().SetSprite("SettingsMenu_MusicOn");
                    SoundManager.instance.MuteAudio("musicPlay");
                }
            }

            // Entries 2 and 3 only play the click sound.
            if (settingsMenuButtonsCollider[2].Raycast(ray, out hit, 100.0f))
            {
                // custom keyboard controls menu
                SoundManager.instance.PlaySingle(settingsMenuButtonSound);
            }

            if (settingsMenuButtonsCollider[3].Raycast(ray, out hit, 100.0f))
            {
                // rate this game menu
                SoundManager.instance.PlaySingle(settingsMenuButtonSound);
            }

            if (settingsMenuButtonsCollider[4].Raycast(ray, out hit, 100.0f))
            {
                //Facebook button
                float timeSincePressFB = Time.timeSinceLevelLoad;
                // The coroutine opens the link only after the click sound has finished playing.
                StartCoroutine(PlaySoundBeforeLoadUrl(settingsMenuButtonSound, "fb://page/000000000000000"));

                if ((Time.timeSinceLevelLoad - timeSincePressFB) <= 1f)
                {
                    Application.OpenURL("https://www.facebook.com/examplestudio");
                }
            }

            if (settingsMenuButtonsCollider[5].Raycast(ray, out hit, 100.0f))
            {
                //More games button

                float timeSincePress = Time.timeSinceLevelLoad;
                // The store link is chosen by platform. On any platform other than these two,
                // neither branch starts a coroutine.
                if(Application.platform == RuntimePlatform.Android)
                {
                    StartCoroutine(PlaySoundBeforeLoadUrl(settingsMenuButtonSound, "market://play.google.com/store/apps/developer?id=Example%20Studio&hl=en"));
                }
                else if(Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    StartCoroutine(PlaySoundBeforeLoadUrl(settingsMenuButtonSound, "itms-apps://itunes.apple.com/my/developer/example-studio/id000000000"));
                }

                if ((Time.timeSinceLevelLoad - timeSincePress) <= 1f)
                {
                    if (Application.platform == RuntimePlatform.Android)
                    {
                        StartCoroutine(PlaySoundBeforeLoadUrl(settingsMenuButtonSound, "https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en"));
                    }
                    else if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        StartCoroutine(PlaySoundBeforeLoadUrl(settingsMenuButtonSound, "https://itunes.apple.com/my/developer/example-studio/id000000000"));
                    }
                }
                
            }

            if (settingsMenuButtonsCollider[6].Raycast(ray, out hit, 100.0f))
            {
                //Youtube button

                StartCoroutine(PlaySoundBeforeLoadUrl(settingsMenuButtonSound, "https://www.youtube.com/user/examplestudio"));
            }

            // Credits swap the music, show the credits screen, and turn off the settings buttons
            // with indices 0, 1, 4, 5, 6 and 7; entries 2 and 3 stay clickable.
            if (settingsMenuButtonsCollider[7].Raycast(ray, out hit, 100.0f))
            {
                //Show credits by enabling the toggle
                SoundManager.instance.PlayMusic(creditsThemeMusic);
                creditsScreen.SetActive(true);

                settingsMenuButtonsCollider[0].enabled = false;
                settingsMenuButtonsCollider[1].enabled = false;
                settingsMenuButtonsCollider[4].enabled = false;
                settingsMenuButtonsCollider[5].enabled = false;
                settingsMenuButtonsCollider[6].enabled = false;
                settingsMenuButtonsCollider[7].enabled = false;

                SoundManager.instance.PlaySingle(settingsMenuButtonSound);
                // A coroutine's code up to its first yield runs inside StartCoroutine. The credits
                // collider is therefore already off when it is tested below, so the same release
                // cannot close the credits. It stays off for three real-time seconds.
                StartCoroutine(DisableCreditsCollider(3f));
                // Sends the same "audioPause" command the sound toggle uses, while the credits
                // music plays.
                SoundManager.instance.MuteAudio("audioPause");
            }

            if (creditsScreenCollider.Raycast(ray, out hit, 100.0f))
            {
                SoundManager.instance.PlayMusic(mainThemeMusic);
                creditsScreen.SetActive(false);

                // Sound is resumed only if the player has not muted it through the toggle.
                if(!audioSwitch)
                {
                    SoundManager.instance.MuteAudio("audioPlay");
                }
                
                settingsMenuButtonsCollider[0].enabled = true;
                settingsMenuButtonsCollider[1].enabled = true;
                settingsMenuButtonsCollider[4].enabled = true;
                settingsMenuButtonsCollider[5].enabled = true;
                settingsMenuButtonsCollider[6].enabled = true;
                settingsMenuButtonsCollider[7].enabled = true;
            }

            // Level button 0 has no lock check. Buttons 1 through 7 each check their own
            // LockLevels flag first.
            if (gameEventButtonsCollider[0].Raycast(ray, out hit, 100.0f))
            {
                PlayerPrefs.SetString("gameMode", "dash");
                StartCoroutine(PlaySoundBeforeLoadScene(gameEventButtonSound, 3));
                // Set at once, even though the scene itself loads only after the click clip has
                // played.
                lastLevelLoaded = 3;
            }

            if (gameEventButtonsCollider[1].Raycast(ray, out hit, 100.0f))
            {
                if (!LockLevels.instance.hurdleIsLocked)
                {
                    PlayerPrefs.SetString("gameMode", "hurdle");
                    StartCoroutine(PlaySoundBeforeLoadScene(gameEventButtonSound, 4));
                    lastLevelLoaded = 4;
                }
                else
                {
                    // A locked level shows the message box and sets its text instead of loading.
                    showMessage = true;
                    hideMessage = false;
                    // Medals still needed equals the level's requirement minus the saved total;
                    // PlayerPrefs.GetInt returns 0 if the key is missing. For example, a
                    // requirement of 5 with 3 saved shows "2 more medal(s)".
                    MessageText.text = "HURDLE IS LOCKED!\n\nYou need " + (LockLevels.instance.medalsNeededHurdle - PlayerPrefs.GetInt("totalMedals")) + " more medal(s) to unlock this level.";    
                }
            }

            if (gameEventButtonsCollider[2].Raycast(ray, out hit, 100.0f))
            {
                if (!LockLevels.instance.swimmingIsLocked)
                {
                    PlayerPrefs.SetString("gameMode", "swimming");
                    StartCoroutine(PlaySoundBeforeLoadScene(gameEventButtonSound, 5));
                    lastLevelLoaded = 5;
                }
                else
                {
                    showMessage = true;
                    hideMessage = false;
                    MessageText.text = "SWIMMING IS LOCKED!\n\nYou need " + (LockLevels.instance.medalsNeededSwimming - PlayerPrefs.GetInt("totalMedals")) + " more medal(s) to unlock this level.";
                }
            }

            if (gameEventButtonsCollider[3].Raycast(ray, out hit, 100.0f))
            {
                if (!LockLevels.instance.javelinIsLocked)
                {
                    PlayerPrefs.SetString("gameMode", "javelin");
                    // Javelin, archery, weightlifting, hammer throw and long jump also set a start
                    // flag on the toGamePrefs component of the object tagged "gamePrefs". Dash,
                    // hurdle and swimming do not. The tag lookup must find an object.
                    GameObject.FindGameObjectWithTag("gamePrefs").GetComponent<toGamePrefs>().startJavelin = true;
                    StartCoroutine(PlaySoundBeforeLoadScene(gameEventButtonSound, 6));
                    lastLevelLoaded = 6;
                }
                else
                {
                    showMessage = true;
                    hideMessage = false;
                    MessageText.text = "JAVELIN IS LOCKED!\n\nYou need " + (LockLevels.instance.medalsNeededJavelin - PlayerPrefs.GetInt("totalMedals")) + " more medal(s) to unlock this level.";
                }
            }

            if (gameEventButtonsCollider[4].Raycast(ray, out hit, 100.0f))
            {
                if (!LockLevels.instance.archeryIsLocked)
                {
                    PlayerPrefs.SetString("gameMode", "archery");
                    GameObject.FindGameObjectWithTag("gamePrefs").GetComponent<toGamePrefs>().startArchery = true;
                    StartCoroutine(PlaySoundBeforeLoadScene(gameEventButtonSound, 7));
                    lastLevelLoaded = 7;
                }
                else
                {
                    showMessage = true;
                    hideMessage = false;
                    MessageText.text = "ARCHERY IS LOCKED!\n\nYou need " + (LockLevels.instance.medalsNeededArchery - PlayerPrefs.GetInt("totalMedals")) + " more medal(s) to unlock this level.";
                }
            }

            if (gameEventButtonsCollider[5].Raycast(ray, out hit, 100.0f))
            {
                if (!LockLevels.instance.weightliftIsLocked)
                {
                    PlayerPrefs.SetString("gameMode", "weightLifting");
                    GameObject.FindGameObjectWithTag("gamePrefs").GetComponent<toGamePrefs>().startWeightlifting = true;
                    StartCoroutine(PlaySoundBeforeLoadScene(gameEventButtonSound, 8));
                    lastLevelLoaded = 8;
                }
                else
                {
                    showMessage = true;
                    hideMessage = false;
                    MessageText.text = "WEIGHTLIFTING IS LOCKED!\n\nYou need " + (LockLevels.instance.medalsNeededWeightlifting - PlayerPrefs.GetInt("totalMedals")) + " more medal(s) to unlock this level.";
                }
            }

            if (gameEventButtonsCollider[6].Raycast(ray, out hit, 100.0f))
            {
                if (!LockLevels.instance.hammerthrowIsLocked)
                {
                    PlayerPrefs.SetString("gameMode", "hammerThrow");
                    GameObject.FindGameObjectWithTag("gamePrefs").GetComponent<toGamePrefs>().startHammerThrow = true;
                    StartCoroutine(PlaySoundBeforeLoadScene(gameEventButtonSound, 9));
                    lastLevelLoaded = 9;
                }
                else
                {
                    showMessage = true;
                    hideMessage = false;
                    MessageText.text = "HAMMER THROW IS LOCKED!\n\nYou need " + (LockLevels.instance.medalsNeededHammerthrow - PlayerPrefs.GetInt("totalMedals")) + " more medal(s) to unlock this level.";
                }
            }

            if (gameEventButtonsCollider[7].Raycast(ray, out hit, 100.0f))
            {
                if (!LockLevels.instance.longjumpIsLocked)
                {
                    PlayerPrefs.SetString("gameMode", "longJump");
                    GameObject.FindGameObjectWithTag("gamePrefs").GetComponent<toGamePrefs>().startLongJump = true;
                    StartCoroutine(PlaySoundBeforeLoadScene(gameEventButtonSound, 10));
                    lastLevelLoaded = 10;
                }
                else
                {
                    showMessage = true;
                    hideMessage = false;
                    MessageText.text = "LONG JUMP IS LOCKED!\n\nYou need " + (LockLevels.instance.medalsNeededLongjump - PlayerPrefs.GetInt("totalMedals")) + " more medal(s) to unlock this level.";
                }
            }

            if (messageBoxCollider.Raycast(ray, out hit, 100.0f))
            {
                // A release on the message box switches the animation to hiding.
                showMessage = false;
                hideMessage = true;
            }
        }

        // Called every frame, whether or not there was a click, so the grow or shrink animation
        // plays out over several frames.
        showLockedLevelMessage();
    }

    /// <summary>
    /// Turns off back and next for the given number of seconds. WaitForSecondsRealtime ignores
    /// Time.timeScale, so a paused or slowed game does not lengthen the wait.
    /// </summary>
    public IEnumerator DisableCollider(float time)
    {
        backButtonCollider.enabled = false;
        nextButtonCollider.enabled = false;
        yield return new WaitForSecondsRealtime(time);
        backButtonCollider.enabled = true;
        nextButtonCollider.enabled = true;
    }

    public IEnumerator DisableCreditsCollider(float time)
    {
        creditsScreenCollider.enabled = false;
        yield return new WaitForSecondsRealtime(time);
        creditsScreenCollider.enabled = true;
    }

    /// <summary>
    /// Plays the clip, shows the loading overlay, waits the clip's length in real time, frees
    /// unused assets, then loads a scene. The int parameter is a build index passed to
    /// SceneManager.LoadScene.
    /// </summary>
    public IEnumerator PlaySoundBeforeLoadScene(AudioClip clip, int sceneName)
    {
        SoundManager.instance.PlaySingle(clip);
        goLoading.SetActive(true);
        yield return new WaitForSecondsRealtime(clip.length);

        Resources.UnloadUnusedAssets();
        SceneManager.LoadScene(sceneName);
    }

    /// <summary>
    /// Waits for the click sound in real time, as the scene loader does, before handing the URL to
    /// Application.OpenURL.
    /// </summary>
    public IEnumerator PlaySoundBeforeLoadUrl(AudioClip clip, string urlName)
    {
        SoundManager.instance.PlaySingle(clip);
        yield return new WaitForSecondsRealtime(clip.length);
        Application.OpenURL(urlName);
    }

    /// <summary>
    /// While showing, the box's x and y scale grows by 0.05 per frame until x reaches 0.4; from 0.2
    /// that takes about four frames. While hiding, it shrinks by the same step until x is no longer
    /// above 0.2, then the box is deactivated. Growing starts from whatever scale hiding left
    /// behind, and z is never changed.
    /// </summary>
    void showLockedLevelMessage()
    {
        if (showMessage)
        {
            // messageTimer grows at a tenth of real elapsed frame time while the message is shown.
            messageTimer += (0.1f * Time.deltaTime);
            MessageBox.SetActive(true);

            if (MessageBox.GetComponent<Transform>().localScale.x < 0.4)
            {
                if (MessageBox.GetComponent<Transform>().localScale.x < 0.4)
                {
                    MessageBox.GetComponent<Transform>().localScale += new Vector3(0.05f, 0.05f, 0.0f);
                }
            }
        }

        if (hideMessage)
        {
            if (MessageBox.GetComponent<Transform>().localScale.x > 0.2)
            {
                if (MessageBox.GetComponent<Transform>().localScale.x > 0.2)
                {
                    MessageBox.GetComponent<Transform>().localScale -= new Vector3(0.05f, 0.05f, 0.0f);
                }
            }
            else
            {
                MessageBox.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Sets button visibility and collider state from the current menu name, the settings panel and
    /// the shop flag. Later blocks override earlier ones in the same call. For example, on
    /// CharSelect with the shop flag set, back and next are first shown and then hidden again.
    /// </summary>
    void navigationButtonsManager()
    {
        if (SwitchMenuManager.changeMenu == "MainMenu")
        {
            playButton.SetActive(true);
            backButton.SetActive(false);
            nextButton.SetActive(false);
        }
        else if (SwitchMenuManager.changeMenu == "CharSelect")
        { 
            backButton.SetActive(true);
            nextButton.SetActive(true);
        }
        else
        {
            // Any page other than MainMenu and CharSelect, GameSelect included, hides next.
            nextButton.SetActive(false);
        }

        // Closing of settings menu, enable collider back
        if (!settingsMenu.activeInHierarchy && SwitchMenuManager.changeMenu == "CharSelect" && !LockHats.instance.goToShop)
        {
            nextButton.SetActive(true);
            backButton.SetActive(true);

            nextCharButton.SetActive(true);
            prevCharButton.SetActive(true);
            nextHatsButton.SetActive(true);
            prevHatsButton.SetActive(true);
            backButtonCollider.enabled = true;
            nextButtonCollider.enabled = true;
            nextCharButtonCollider.enabled = true;
            prevCharButtonCollider.enabled = true;
            nextHatsButtonCollider.enabled = true;
            prevHatsButtonCollider.enabled = true;
            buyButtonCollider.enabled = true;
        }

        // While settings is open on CharSelect, the page's colliders are turned off again every
        // frame, including the hat arrow and buy colliders.
        if (settingsMenu.activeInHierarchy && SwitchMenuManager.changeMenu == "CharSelect")
        {
            backButtonCollider.enabled = false;
            nextButtonCollider.enabled = false;
            nextCharButtonCollider.enabled = false;
            prevCharButtonCollider.enabled = false;
            nextHatsButtonCollider.enabled = false;
            prevHatsButtonCollider.enabled = false;
            buyButtonCollider.enabled = false;
        }

        // Game Select menu
        if (settingsMenu.activeInHierarchy && SwitchMenuManager.changeMenu == "GameSelect")
        {
            for (int i = 0; i < gameEventButtonsCollider.Length; i++)
            {
                gameEventButtonsCollider[i].enabled = false;
            }
        }
        else
        {
            for (int i = 0; i < gameEventButtonsCollider.Length; i++)
            {
                gameEventButtonsCollider[i].enabled = true;
            }

            // On GameSelect the back button is shown again if something has hidden it.
            if (SwitchMenuManager.changeMenu == "GameSelect" && backButton.activeInHierarchy == false)
            {
                backButton.SetActive(true);
            }
        }

        // The shop flag hides navigation and selection buttons on CharSelect and clearing it shows
        // them again. Both branches need CharSelect, so other pages are left alone.
        if(LockHats.instance.goToShop == true && SwitchMenuManager.changeMenu == "CharSelect")
        {
            nextButton.SetActive(false);
            backButton.SetActive(false);
            nextCharButton.SetActive(false);
            prevCharButton.SetActive(false);
            nextHatsButton.SetActive(false);
            prevHatsButton.SetActive(false);
        }
        else if (LockHats.instance.goToShop == false && SwitchMenuManager.changeMenu == "CharSelect")
        {
            nextButton.SetActive(true);
            backButton.SetActive(true);
            nextCharButton.SetActive(true);
            prevCharButton.SetActive(true);
            nextHatsButton.SetActive(true);
            prevHatsButton.SetActive(true);
        }
    }
}
